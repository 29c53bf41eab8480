using System.Threading.Tasks;

using JenkinsController.Domain;

namespace JenkinsController.Model
{
    /// <summary>
    /// Reads servers, jobs, builds and views in place, and runs or stops jobs.
    /// </summary>
    public interface IDataService
    {
        Task Update(JenkinsServer server);

        Task Update(JenkinsJob job);

        Task Update(JenkinsBuild build);

        Task Update(JenkinsView view);

        Task RunJob(JenkinsJob job);

        Task StopJob(JenkinsJob job);
    }
}
