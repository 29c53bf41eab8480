/*
 * Message object that carries a sequence of JenkinsServer items, null until set.
 */
namespace JenkinsController.Framework
{
    using System.Collections.Generic;
    using JenkinsController.Domain;

    internal class ServerListUpdatedMessage
    {
        public IEnumerable<JenkinsServer> Servers { get; set; }
    }
}
