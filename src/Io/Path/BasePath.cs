namespace DallaVo.Io.Path
{
    public abstract class BasePath
    {
        private readonly string path;

        protected BasePath(string path)
        {
            this.path = path;
        }

        public static class Manipulator
        {
            public static string GetAsString(BasePath path)
            {
                return path.path;
            }
        }
    }

    /// <summary>
    /// A path on the file system of the machine.
    /// </summary>
    public class SystemPath : BasePath
    {
        public SystemPath(string path) : base(path)
        {
        }
    }
}
