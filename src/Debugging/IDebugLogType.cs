namespace DallaVo.Debugging
{
    /// <summary>
    /// Marks a type whose instances take part in debug logging.
    /// </summary>
    public interface IDebugLogType
    {
    }
}
