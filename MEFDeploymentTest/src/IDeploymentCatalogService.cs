/*
 * Declares operations to add, query and remove XAP packages by URI string, plus an event for
 * catalog changes.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition.Hosting;
using System.Windows;

namespace MEFDeploymentTest
{
	public interface IDeploymentCatalogService
	{
		void AddXap(string uri, Action<AsyncCompletedEventArgs> completedAction = null);
		bool ContainsXap(string uri);
		void RemoveXap(string uri);

		event EventHandler CatalogsChanged;
	}
}
