/*
 * Holds a job's parsed colour and animation flag, and maps the colour onto a coarse
 * JenkinsJobState.
 */
namespace JenkinsController.Domain
{
    public class JenkinsJobStatus
    {
        /// <summary>
        /// Color includes the _Anime variants, so it already carries what IsAnimated says.
        /// </summary>
        public JenkinsColor Color { get; set; }

        /// <summary>
        /// True while a build of the job runs.
        /// </summary>
        public bool IsAnimated { get; set; }

        /// <summary>
        /// Worked out from Color, animated or not.
        /// </summary>
        public JenkinsJobState State
        {
            get
            {
                // Animated and still colours map alike. Grey, disabled, aborted and not-built all
                // fall to Unknown; for example, Aborted_Anime gives Unknown.
                switch (Color)
                {
                    case JenkinsColor.Blue:
                    case JenkinsColor.Blue_Anime:
                        return JenkinsJobState.Normal;
                    case JenkinsColor.Yellow:
                    case JenkinsColor.Yellow_Anime:
                        return JenkinsJobState.Warning;
                    case JenkinsColor.Red:
                    case JenkinsColor.Red_Anime:
                        return JenkinsJobState.Error;
                    default:
                        return JenkinsJobState.Unknown;
                }
            }
        }
    }
}
