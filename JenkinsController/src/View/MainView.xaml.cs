/*
 * Main window that receives its messenger and view model through constructor injection. Closing
 * hides it instead of closing it, and keyboard shortcuts send messages that App turns into
 * windows.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

using GalaSoft.MvvmLight.Messaging;

using JenkinsController.Framework;
using JenkinsController.ViewModel;

namespace JenkinsController.View
{
	public partial class MainView
	{
		private readonly IMessenger messenger;

		public MainView(IMessenger messenger, MainViewModel viewModel)
		{
			this.messenger = messenger;
			InitializeComponent();
			DataContext = viewModel;
		}

		private void OnWindowClosing(object sender, CancelEventArgs e)
		{
			Hide();

			// Cancelling keeps the singleton window alive so that a later WindowMessage<MainView>
			// can show it again.
			e.Cancel = true;
			messenger.Send(new ConfigClosingMessage());
		}

		private void OnPreviewKeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl+S opens the server manager, and any extra modifier held with Ctrl still
			// matches.
			if (e.Key == Key.S && Keyboard.Modifiers.HasFlag(ModifierKeys.Control))
			{
				messenger.Send(new WindowMessage<ServerManagerView>());
			}
			else if (e.Key == Key.F1)
			{
				messenger.Send(new HelpMessage());
			}
		}
	}
}
