/*
 * Pairs a window name with a payload of any type T.
 */
namespace JenkinsController.Framework
{
    internal class InstanciateWindowMessage<T>
    {
        #region Properties
        public string WindowName { get; set; }
        public T Data { get; set; }

        #endregion
    }
}
