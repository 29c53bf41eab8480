// Stand-in for the Jenkins REST client library (Jenkins.Core) that the program was written
// against and that no registry serves: plain HTTP with HttpClient, JSON read by Newtonsoft.
using System.Net.Http;
using System.Threading.Tasks;

using JenkinsController.Domain;

using Newtonsoft.Json;

namespace Jenkins.Core
{
    public interface IJenkinsRestClient
    {
        Task<JenkinsNode> GetNodeAsync(string url);

        Task UpdateAsync(string url, object item);

        Task<string> GetConsoleTextAsync(string buildUrl);

        Task PostAsync(string url);
    }

    public class JenkinsRestFactory
    {
        public IJenkinsRestClient GetClient()
        {
            return new JenkinsRestClient();
        }
    }

    /// <summary>
    /// A failed request throws HttpRequestException.
    /// </summary>
    internal class JenkinsRestClient : IJenkinsRestClient
    {
        private readonly HttpClient http = new HttpClient();

        public async Task<JenkinsNode> GetNodeAsync(string url)
        {
            return JsonConvert.DeserializeObject<JenkinsNode>(await http.GetStringAsync(Combine(url, "api/json?depth=2")));
        }

        // Nested objects are replaced, so a newer last build keeps nothing of the one before.
        public async Task UpdateAsync(string url, object item)
        {
            var settings = new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace };
            JsonConvert.PopulateObject(await http.GetStringAsync(Combine(url, "api/json?depth=1")), item, settings);
        }

        public Task<string> GetConsoleTextAsync(string buildUrl)
        {
            return http.GetStringAsync(Combine(buildUrl, "consoleText"));
        }

        public async Task PostAsync(string url)
        {
            (await http.PostAsync(url, new StringContent(string.Empty))).EnsureSuccessStatusCode();
        }

        // Server URLs may lack their final slash; the server's own URLs end with one.
        private static string Combine(string url, string path)
        {
            return url.TrimEnd('/') + "/" + path;
        }
    }
}
