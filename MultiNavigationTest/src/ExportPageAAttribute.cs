/*
 * Declares a MEF metadata export for pages. A class marked with it is exported under the Page
 * contract, and its Name and Position become metadata that importers read through IPageAMetadata.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace MultiNavigationTest
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    [MetadataAttribute]
    public class ExportPageAAttribute: ExportAttribute, IPageAMetadata
    {
        public ExportPageAAttribute(string name, int position)
            : base(typeof(Page))
        {
            Name = name;
            Position = position;
        }
        public string Name { get; private set; }
        public int Position { get; private set; }
    }

    public interface IPageAMetadata
    {
        string Name { get; }
        int Position { get; }
    }
}
