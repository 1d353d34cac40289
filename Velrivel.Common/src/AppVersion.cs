/*
 * Reports a hard-coded version string through a static method.
 */
namespace Velrivel.Common
{
    public class AppVersion
    {
        public AppVersion()
        {
        }
        /// <summary>
        /// Static, so callers need no instance to read it.
        /// </summary>
        public static string GetVersion()
        {
            return ("4.8");
        }
    }
}
