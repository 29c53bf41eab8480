/*
 * Empty marker message type that carries no data, only its type.
 */
namespace JenkinsController.Framework
{
    internal class ConfigClosingMessage
    {
    }
}
