/*
 * Supplies made-up Jenkins data so the app can run without a real server. The server overload of
 * Update fills a JenkinsServer in place with a fixed node, four views and five jobs, and every
 * other method returns at once. Strings that identify the server are built from its GetHashCode,
 * so different server objects can get different URLs and node names. Times are set relative to
 * DateTime.Now on each call, so repeated refreshes show the same ages. No method here does I/O or
 * awaits anything, so each returned task has already completed.
 */
using System;
using System.Threading.Tasks;

using JenkinsController.Domain;

namespace JenkinsController.Model
{
    /// <summary>
    /// Callers use it through IDataService like any data service, but only Update(JenkinsServer)
    /// changes anything, and it changes the server passed in rather than returning data.
    /// </summary>
    internal class DemoDataService : IDataService
    {
        /// <summary>
        /// Overwrites the server's Url and Node and leaves its other members as they were. The
        /// method has no await, so it runs to the end on the caller's thread before the task is
        /// returned. A null server throws NullReferenceException at the first GetHashCode call,
        /// while the job array is still being built.
        /// </summary>
        public async Task Update(JenkinsServer server)
        {
            // Five jobs in three states. Two are idle and blue, two are building (Blue_Anime with
            // IsAnimated true and LastBuild.IsBuilding true), and the fifth is red. Only the first
            // job has a full LastBuild with artifacts and a change set; the others set just
            // IsBuilding and Number. Each LastCompletedBuild, LastFailedBuild and
            // LastSuccessfulBuild is a separate object holding only a Duration or a TimeStamp. The
            // durations in seconds come to 12:48 (768), 26:02 (1562), 12:42 (762), 31:02 (1862)
            // and 40:52 (2452).
            var jobs = new[]
                {
                    new JenkinsJob
                        {
                            Url = "http://" + server.GetHashCode() + "/job/", 
                            Name = "Data Services", 
                            DisplayName = "Data Services", 
                            Status =
                                new JenkinsJobStatus { Color = JenkinsColor.Blue, IsAnimated = false }, 
                            LastBuild =
                                new JenkinsBuild
                                    {
                                        Status = JenkinsBuildStatus.Success, 
                                        Artifacts =
                                            new[]
                                                {
                                                    new JenkinsArtifact { FileName = "webapp-1.3.2.zip" }, 
                                                    new JenkinsArtifact { FileName = "jenkins-lib-0.3.1.nupkg" }, 
                                                    new JenkinsArtifact { FileName = "dbupdate-1.3.2.zip" }, 
                                                }, 
                                        IsBuilding = false, 
                                        Number = 34, 
                                        ChangeSet =
                                            new JenkinsChangeSet
                                                {
                                                    Items =
                                                        new[]
                                                            {
                                                                new JenkinsChangeSetItem
                                                                    {
                                                                        // This change set has three items, kept in this
                                                                        // array order. Each item has an author, a commit id,
                                                                        // a message and exactly two path changes. The change
                                                                        // set's Kind is set to "git" after the items.
                                                                        Author =
                                                                            new JenkinsUserDetails
                                                                                {
                                                                                    FullName = "Alex Martin"
                                                                                }, 
                                                                        CommitId =
                                                                            "18676b907c18ce6e72506a2070edd6a2e1f4c3cd", 
                                                                        Message = "Update version to 1.3.2", 
                                                                        Changes =
                                                                            new[]
                                                                                {
                                                                                    new JenkinsPathChange
                                                                                        {
                                                                                            // EditType takes plain string values here: "edit"
                                                                                            // for a changed file and "add" for a new one.
                                                                                            EditType = "edit", 
                                                                                            File = "src/Readme.txt"
                                                                                        }, 
                                                                                    new JenkinsPathChange
                                                                                        {
                                                                                            EditType = "edit", 
                                                                                            File = "src/VERSION"
                                                                                        }, 
                                                                                }
                                                                    },
                                                                new JenkinsChangeSetItem
                                                                    {
                                                                        Author =
                                                                            new JenkinsUserDetails
                                                                                {
                                                                                    FullName = "Alex Martin"
                                                                                }, 
                                                                        CommitId =
                                                                            "ed1f7b2cfc858623432edeae1f1862bac34acccd", 
                                                                        Message = "[Fix] Invalid color link when status changed", 
                                                                        Changes =
                                                                            new[]
                                                                                {
                                                                                    new JenkinsPathChange
                                                                                        {
                                                                                            // The same path, src/UI/JobDisplay.aspx.cs, shows up
                                                                                            // in two items, once as "edit" and once as "add", so
                                                                                            // a path can appear more than once in one change
                                                                                            // set.
                                                                                            EditType = "edit", 
                                                                                            File = "src/Domain/ColorLink.cs"
                                                                                        }, 
                                                                                    new JenkinsPathChange
                                                                                        {
                                                                                            EditType = "edit", 
                                                                                            File = "src/UI/JobDisplay.aspx.cs"
                                                                                        }, 
                                                                                }
                                                                    }, 
                                                                new JenkinsChangeSetItem
                                                                    {
                                                                        Author =
                                                                            new JenkinsUserDetails
                                                                                {
                                                                                    FullName = "Alex Martin"
                                                                                }, 
                                                                        CommitId =
                                                                            "ea2f9dcc62deb514a992041f837239a0432d8e73", 
                                                                        Message = "Add Job display with status color", 
                                                                        Changes =
                                                                            new[]
                                                                                {
                                                                                    new JenkinsPathChange
                                                                                        {
                                                                                            // Both changes in this item are additions. They are
                                                                                            // the only "add" entries in the data; every other
                                                                                            // path change is an "edit".
                                                                                            EditType = "add", 
                                                                                            File = "src/Domain/Job.cs"
                                                                                        }, 
                                                                                    new JenkinsPathChange
                                                                                        {
                                                                                            EditType = "add", 
                                                                                            File = "src/UI/JobDisplay.aspx.cs"
                                                                                        }, 
                                                                                }
                                                                    }, 
                                                            }, 
                                                    Kind = "git", 
                                                }
                                    }, 
                            LastCompletedBuild = new JenkinsBuild { Duration = TimeSpan.FromSeconds(768) }, 
                            LastFailedBuild =
                                new JenkinsBuild { TimeStamp = DateTime.Now.AddSeconds(-43) }, 
                            LastSuccessfulBuild =
                                new JenkinsBuild { TimeStamp = DateTime.Now.AddHours(-1.23564) }
                        },
                    new JenkinsJob
                        {
                            Name = "Web User Interfaces", 
                            DisplayName = "Web User Interfaces", 
                            Url = "http://" + server.GetHashCode() + "/job/", 
                            Status =
                                new JenkinsJobStatus { Color = JenkinsColor.Blue_Anime, IsAnimated = true }, 
                            LastBuild = new JenkinsBuild { IsBuilding = true, Number = 56 }, 
                            LastCompletedBuild =
                                new JenkinsBuild { Duration = TimeSpan.FromSeconds(1562) }, 
                            LastFailedBuild =
                                new JenkinsBuild { TimeStamp = DateTime.Now.AddDays(-5.254) }, 
                            LastSuccessfulBuild =
                                new JenkinsBuild
                                    {
                                        TimeStamp = DateTime.Now.AddHours(-2.9854)
                                    }
                        },
                    new JenkinsJob
                        {
                            Name = "Web User Services", 
                            DisplayName = "Web User Services", 
                            Url = "http://" + server.GetHashCode() + "/job/", 
                            Status =
                                new JenkinsJobStatus { Color = JenkinsColor.Blue, IsAnimated = false }, 
                            LastBuild = new JenkinsBuild { IsBuilding = false, Number = 81 }, 
                            LastCompletedBuild =
                                new JenkinsBuild { Duration = TimeSpan.FromSeconds(762) }, 
                            LastFailedBuild =
                                new JenkinsBuild { TimeStamp = DateTime.Now.AddDays(-18.254) }, 
                            LastSuccessfulBuild =
                                new JenkinsBuild { TimeStamp = DateTime.Now.AddHours(-94.54) }
                        },
                    new JenkinsJob
                        {
                            Name = "Desktop Library API", 
                            DisplayName = "Desktop Library API", 
                            Url = "http://" + server.GetHashCode() + "/job/", 
                            Status =
                                new JenkinsJobStatus { Color = JenkinsColor.Blue_Anime, IsAnimated = true }, 
                            LastBuild = new JenkinsBuild { IsBuilding = true, Number = 67 }, 
                            LastCompletedBuild =
                                new JenkinsBuild { Duration = TimeSpan.FromSeconds(1862) }, 
                            LastFailedBuild =
                                new JenkinsBuild { TimeStamp = DateTime.Now.AddDays(-1.984) }, 
                            LastSuccessfulBuild =
                                new JenkinsBuild { TimeStamp = DateTime.Now.AddHours(-1.5854) }
                        },
                    new JenkinsJob
                        {
                            Name = "Desktop Windows Service", 
                            DisplayName = "Desktop Windows Service", 
                            Url = "http://" + server.GetHashCode() + "/job/", 
                            Status =
                                new JenkinsJobStatus { Color = JenkinsColor.Red, IsAnimated = false }, 
                            LastBuild = new JenkinsBuild { IsBuilding = false, Number = 12 }, 
                            LastCompletedBuild =
                                new JenkinsBuild { Duration = TimeSpan.FromSeconds(2452) }, 
                            LastFailedBuild =
                                new JenkinsBuild { TimeStamp = DateTime.Now.AddDays(-2.144) }, 
                            LastSuccessfulBuild =
                                new JenkinsBuild { TimeStamp = DateTime.Now.AddHours(-1.2144) }
                        },
                };

            server.Url = "http://" + server.GetHashCode() + "/";
            // Each call replaces any earlier node with a new one, so earlier views and jobs are
            // dropped, not merged. The node reports four executors, no security and no quieting
            // down. PrimaryView is a separate object with only a Url set; it is not one of the
            // four named views.
            server.Node = new JenkinsNode
                              {
                                  Description = "Server " + server.GetHashCode(), 
                                  Mode = "NORMAL", 
                                  NodeDescription = server.GetHashCode() + " node description", 
                                  NodeName = server.GetHashCode() + " node name", 
                                  NumExecutors = 4, 
                                  UseSecurity = false, 
                                  IsQuietingDown = false, 
                                  PrimaryView = new JenkinsView { Url = "http://" + server.GetHashCode() + "/view/" }, 
                                  Views =
                                      new[]
                                          {
                                              new JenkinsView
                                                  {
                                                      // All four views, like Node.Jobs, point to the one
                                                      // jobs array, so they list the same five job objects
                                                      // and differ only by Name. A change to a job made
                                                      // through one view shows up in every view and in the
                                                      // node.
                                                      Url = "http://" + server.GetHashCode() + "/view/", Name = "Develop", Jobs = jobs, 
                                                  }, 
                                              new JenkinsView
                                                  {
                                                      Url = "http://" + server.GetHashCode() + "/view/", Name = "CTP", Jobs = jobs, 
                                                  }, 
                                              new JenkinsView
                                                  {
                                                      Url = "http://" + server.GetHashCode() + "/view/", Name = "RC", Jobs = jobs, 
                                                  }, 
                                              new JenkinsView
                                                  {
                                                      Url = "http://" + server.GetHashCode() + "/view/", Name = "Release", Jobs = jobs
                                                  }
                                          }, 
                                  Jobs = jobs
                              };
        }

        /// <summary>
        /// Does nothing: the job passed in keeps whatever values the last server update gave it.
        /// </summary>
        public async Task Update(JenkinsJob job)
        {
            return;
        }

        /// <summary>
        /// Does nothing; the build keeps its demo values.
        /// </summary>
        public async Task Update(JenkinsBuild build)
        {
            return;
        }

        /// <summary>
        /// Does nothing; the view keeps the shared jobs array it was given.
        /// </summary>
        public async Task Update(JenkinsView view)
        {
            return;
        }

        /// <summary>
        /// Running a job has no effect here. The job's status and LastBuild keep their demo values,
        /// and the next server update replaces the job with a new object.
        /// </summary>
        public async Task RunJob(JenkinsJob job)
        {
            return;
        }

        /// <summary>
        /// Stopping has no effect either, so a job shown as building stays building.
        /// </summary>
        public async Task StopJob(JenkinsJob job)
        {
            return;
        }
    }
}
