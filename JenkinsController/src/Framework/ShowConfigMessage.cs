/*
 * Declares an empty internal class; it holds no data and no logic.
 */
using GalaSoft.MvvmLight.Command;

using JenkinsController.Model;

using Newtonsoft.Json;

namespace JenkinsController.Framework
{
    internal class ShowConfigMessage
    {
    }
}
