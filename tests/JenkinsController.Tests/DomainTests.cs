/*
 * Checks that Newtonsoft.Json reads Jenkins job and people JSON into the domain types. A job's
 * colour string becomes a status with a colour, a state and an animation flag. Millisecond epoch
 * timestamps become local DateTime values, and millisecond durations become TimeSpan. Nested
 * builds, change sets, commits and users map onto their properties. A small helper builds a job
 * from nothing but a colour, so the colour-to-state mapping can be checked case by case.
 */
using System;

using JenkinsController.Domain;

using Newtonsoft.Json;

using Xunit;

namespace JenkinsController.Tests
{
    public class DomainTests
    {
        [Fact]
        public void JobJson_IsReadWithItsStatusAndLastBuild()
        {
            // The colour "red_anime" carries both a colour and the animation suffix, so one value
            // exercises the colour, the state and the flag. lastSuccessfulBuild is an explicit
            // null, to show that a null nested build stays null.
            var job = JsonConvert.DeserializeObject<JenkinsJob>(@"{
                ""name"": ""web"", ""url"": ""http://localhost/job/web/"", ""color"": ""red_anime"",
                ""lastBuild"": { ""number"": 8, ""building"": false, ""result"": ""NOT_BUILT"",
                    ""timestamp"": 1765623600000, ""duration"": 90500,
                    ""changeSet"": { ""kind"": ""git"", ""items"": [ { ""author"": { ""fullName"": ""Alex Martin"" },
                        ""commitId"": ""18676b9"", ""msg"": ""Fix build"", ""paths"": [ { ""editType"": ""edit"", ""file"": ""src/A.cs"" } ] } ] } },
                ""lastSuccessfulBuild"": null }");

            Assert.Equal(JenkinsColor.Red_Anime, job.Status.Color);
            Assert.True(job.Status.IsAnimated);
            Assert.Equal(JenkinsJobState.Error, job.Status.State);
            Assert.Equal(JenkinsBuildStatus.NotBuilt, job.LastBuild.Status);
            // The expected value is converted the same way rather than written as a fixed time, so
            // the check holds in any local time zone.
            Assert.Equal(DateTimeOffset.FromUnixTimeMilliseconds(1765623600000).LocalDateTime, job.LastBuild.TimeStamp);
            Assert.Equal(DateTimeKind.Local, job.LastBuild.TimeStamp.Value.Kind);
            // A duration of 90500 ms is expected as 90.5 seconds.
            Assert.Equal(TimeSpan.FromMilliseconds(90500), job.LastBuild.Duration);
            var commit = job.LastBuild.ChangeSet.Items[0];
            Assert.Equal("Alex Martin", commit.Author.FullName);
            // The JSON field "msg" is read into Message, and "paths" is read into Changes.
            Assert.Equal("Fix build", commit.Message);
            Assert.Equal("src/A.cs", commit.Changes[0].File);
            Assert.Null(job.LastSuccessfulBuild);
        }

        [Fact]
        public void JobStatus_StateFollowsTheColour()
        {
            // As the asserts show, "blue" gives Normal and is not animated, "yellow_anime" gives
            // Warning, and both "notbuilt" and "disabled" give Unknown.
            Assert.Equal(JenkinsJobState.Normal, Status("blue").State);
            Assert.False(Status("blue").IsAnimated);
            Assert.Equal(JenkinsJobState.Warning, Status("yellow_anime").State);
            Assert.Equal(JenkinsJobState.Unknown, Status("notbuilt").State);
            Assert.Equal(JenkinsJobState.Unknown, Status("disabled").State);
        }

        [Fact]
        public void PeopleEntry_IsReadIntoJenkinsUser_AndANullLastChangeStaysNull()
        {
            var user = JsonConvert.DeserializeObject<JenkinsUser>(@"{ ""lastChange"": 1765623600000,
                ""project"": { ""name"": ""web"", ""url"": ""http://localhost/job/web/"" },
                ""user"": { ""absoluteUrl"": ""http://localhost/user/alex"", ""fullName"": ""Alex Martin"" } }");
            // Here lastChange is null and the project is absent, to check that a missing change
            // time is not turned into a default date.
            var unchanged = JsonConvert.DeserializeObject<JenkinsUser>(@"{ ""lastChange"": null, ""user"": { ""fullName"": ""Sam"" } }");

            Assert.Equal(DateTimeOffset.FromUnixTimeMilliseconds(1765623600000).LocalDateTime, user.LastChange);
            // The JSON "project" object is read into Job, and "user" is read into Details.
            Assert.Equal("web", user.Job.Name);
            Assert.Equal("http://localhost/user/alex", user.Details.AbsoluteUrl);
            Assert.Equal("Alex Martin", user.Details.FullName);
            Assert.Null(unchanged.LastChange);
        }

        private static JenkinsJobStatus Status(string color)
        {
            // The colour is spliced straight into the JSON text, so a value containing a quote
            // would produce invalid JSON.
            return JsonConvert.DeserializeObject<JenkinsJob>("{ \"color\": \"" + color + "\" }").Status;
        }
    }
}
