/*
 * Implements IDataService over an IJenkinsRestClient. Each update fills the given object in place
 * from the object's own URL, and running or stopping a job posts to the job's or its last build's
 * URL.
 */
using System.Threading.Tasks;

using Jenkins.Core;
using JenkinsController.Domain;

namespace JenkinsController.Model
{
    /// <summary>
    /// IDataService over the Jenkins REST client; a failed call throws.
    /// </summary>
    internal class DataService : IDataService
    {
        private readonly IJenkinsRestClient client;

        public DataService(IJenkinsRestClient client)
        {
            this.client = client;
        }

        public async Task Update(JenkinsServer server)
        {
            // The whole Node is replaced, so anything holding the old node keeps its data until it
            // reads Node again.
            server.Node = await client.GetNodeAsync(server.Url);
        }

        public Task Update(JenkinsJob job)
        {
            return client.UpdateAsync(job.Url, job);
        }

        public Task Update(JenkinsBuild build)
        {
            return client.UpdateAsync(build.Url, build);
        }

        public Task Update(JenkinsView view)
        {
            return client.UpdateAsync(view.Url, view);
        }

        public Task RunJob(JenkinsJob job)
        {
            // The path is appended with no separator, so job.Url must end with a slash, as the
            // server's own URLs do.
            return client.PostAsync(job.Url + "build");
        }

        public Task StopJob(JenkinsJob job)
        {
            // LastBuild must already be loaded and not null; otherwise this line throws before any
            // request is sent.
            return client.PostAsync(job.LastBuild.Url + "stop");
        }
    }
}
