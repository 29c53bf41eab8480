/*
 * At startup, sets up dispatcher exception logging, builds a Unity container, installs it as the
 * common service locator, subscribes message handlers on the default messenger, and then resolves
 * and shows the main window. Later messages from view models are handled here: each opens a window
 * resolved from the locator, hands a job or build to its view model, or shows an error box. The
 * locator must be set before any handler runs, because every handler resolves its window through
 * ServiceLocator.Current.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Threading;

using Common.Logging;
using GalaSoft.MvvmLight.Messaging;
using Jenkins.Core;
using CommonServiceLocator;
using Unity;
using Unity.Lifetime;
using Unity.ServiceLocation;
using JenkinsController.Framework;
using JenkinsController.Model;
using JenkinsController.View;
using JenkinsController.ViewModel;

namespace JenkinsController
{
	public partial class App
	{
		private static readonly ILog Logger = LogManager.GetCurrentClassLogger();

		protected override void OnStartup(StartupEventArgs e)
		{
			DispatcherUnhandledException += OnDispatcherUnhandledException;

			// The locator provider below closes over this container, so the container must exist
			// first.
			var container = RegisterDependencies();

			// Setup IoC container for common service locator
			UnityServiceLocator unityServiceLocator = new UnityServiceLocator(container);
			ServiceLocator.SetLocatorProvider(() => unityServiceLocator);

			// Handlers are subscribed before the main view is resolved, so they are in place for
			// any message its view model sends.
			RegisterMessages();

			MainWindow = container.Resolve<MainView>();
			MainWindow.Show();
			base.OnStartup(e);
		}

		private void OnJobMessageReceived(JobMessage msg)
		{
			// JobView has no lifetime manager, so Unity creates a new window for each message. The
			// cast assumes the view's DataContext is a JobViewModel.
			var jobView = ServiceLocator.Current.GetInstance<JobView>();
			((JobViewModel)jobView.DataContext).Job = msg.Job;
			jobView.Show();
		}

		private void OnDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
		{
			// Only logs the exception. Handled is not set, so WPF still treats the exception as
			// unhandled.
			Logger.Error(CultureInfo.InvariantCulture, l => l("Unhandled dispatcher exception."), e.Exception);
		}

		private static void OnChangeSetMessageReceived(ChangeSetMessage msg)
		{
			var changeset = ServiceLocator.Current.GetInstance<ChangeSetView>();
			((ChangeSetViewModel)changeset.DataContext).Build = msg.Build;
			changeset.Show();
		}

		private static void OnLogsMessageReceived(LogsMessage msg)
		{
			var logsView = ServiceLocator.Current.GetInstance<LogsView>();
			((LogsViewModel)logsView.DataContext).Build = msg.Build;
			logsView.Show();
		}

		private static void OnWindowMessageReceived<TView>(WindowMessage<TView> msg) where TView : Window
		{
			// MainView is a container singleton, so this shows the same instance that closing hid.
			// Other views are transient, so each message opens a new window.
			var window = ServiceLocator.Current.GetInstance<TView>();
			window.Show();
		}

		private static void OnErrorMessageReceived(ErrorMessage msg)
		{
			MessageBox.Show(msg.Message, msg.Title, MessageBoxButton.OK, MessageBoxImage.Error);
		}

		private static IUnityContainer RegisterDependencies()
		{
			IUnityContainer container = new UnityContainer();

			container.RegisterInstance(new CollectionHelper());
			// Views receive this same instance through IMessenger, so their sends reach the
			// handlers that RegisterMessages subscribes on Messenger.Default.
			container.RegisterInstance<IMessenger>(Messenger.Default);
			container.RegisterInstance<IJenkinsRestClient>(new JenkinsRestFactory().GetClient());

			// ContainerControlledLifetimeManager keeps one shared instance for the container's
			// lifetime.
			container.RegisterType<IDataService, DataService>(new ContainerControlledLifetimeManager());

			container.RegisterType<MainView>(new ContainerControlledLifetimeManager());
			container.RegisterType<ServerManagerView>();
			container.RegisterType<AboutView>();
			container.RegisterType<ChangeSetView>();
			container.RegisterType<LogsView>();
			container.RegisterType<JobView>();

			container.RegisterType<MainViewModel>(new ContainerControlledLifetimeManager());
			container.RegisterType<ServerManagerViewModel>(new ContainerControlledLifetimeManager());
			container.RegisterType<ChangeSetViewModel>();
			container.RegisterType<JobViewModel>();
			container.RegisterType<LogsViewModel>();

			return container;
		}

		private void RegisterMessages()
		{
			Messenger.Default.Register<WindowMessage<ServerManagerView>>(this, OnWindowMessageReceived);
			Messenger.Default.Register<WindowMessage<MainView>>(this, OnWindowMessageReceived);
			Messenger.Default.Register<WindowMessage<AboutView>>(this, OnWindowMessageReceived);
			Messenger.Default.Register<JobMessage>(this, OnJobMessageReceived);
			Messenger.Default.Register<ChangeSetMessage>(this, OnChangeSetMessageReceived);
			Messenger.Default.Register<LogsMessage>(this, OnLogsMessageReceived);
			// HelpMessage, which MainView sends on F1, is answered by showing the About window.
			Messenger.Default.Register<HelpMessage>(this, msg => OnWindowMessageReceived(new WindowMessage<AboutView>()));
			Messenger.Default.Register<ErrorMessage>(this, OnErrorMessageReceived);
		}
	}
}
