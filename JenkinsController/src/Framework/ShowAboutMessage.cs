/*
 * Declares an empty internal class with no members or behavior of its own.
 */
using GalaSoft.MvvmLight.Command;

namespace JenkinsController.Framework
{
    internal class ShowAboutMessage
    {
    }
}
