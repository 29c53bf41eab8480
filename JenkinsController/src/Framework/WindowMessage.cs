/*
 * Empty generic marker message whose type argument must be a Window type.
 */
namespace JenkinsController.Framework
{
    using System.Windows;

    internal class WindowMessage<TView>
        where TView : Window
    {
    }
}
