/*
 * Declares an empty internal class; it holds no data and no logic.
 */
using System.Windows;

using JenkinsController.Model;

using CommonServiceLocator;

using Newtonsoft.Json;

namespace JenkinsController.Framework
{
    internal class ShowServerManagerMessage
    {
    }
}
