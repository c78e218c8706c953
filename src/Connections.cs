/*
 * Holds one connection name as a settable string.
 */
namespace Talvavio
{
    public class Connections
    {
        public string Connection { get; set; }

        public Connections()
        {
        }
    }
}
