/*
 * Defines MEF export attributes whose Name property becomes export metadata, because each
 * attribute carries MetadataAttribute; the matching interfaces let importers read that metadata
 * with a typed view.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Windows;
using System.Windows.Controls;

namespace MEFDeploymentTest
{
	public interface IMyPlugin
	{
		string Name { get; }
	}

	[MetadataAttribute, AttributeUsage(validOn: AttributeTargets.Class, AllowMultiple = false)]
	public class ExportMyPluginAttribute : ExportAttribute, IMyPlugin
	{
		/// <summary>
		/// Passing object as the contract type means only imports asking for object-typed exports
		/// match parts marked with this attribute.
		/// </summary>
		public ExportMyPluginAttribute(string name)
			: base(typeof (object))
		{
			Name = name;
		}

		public string Name { get; private set; }
	}


	public interface IMyControlPlugin
	{
		string Name { get; }
	}

	[MetadataAttribute, AttributeUsage(validOn: AttributeTargets.Class, AllowMultiple = false)]
	public class ExportMyControlPluginAttribute : ExportAttribute, IMyControlPlugin
	{
		/// <summary>
		/// Exports under the UserControl contract type, so imports of UserControl match these
		/// parts.
		/// </summary>
		public ExportMyControlPluginAttribute(string name)
			: base(typeof(UserControl))
		{
			Name = name;
		}

		public string Name { get; private set; }
	}
}
