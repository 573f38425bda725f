/*
 * Control processor with host name, name and station type; NameUpperCase treats a null Name as
 * empty.
 */
namespace CydaVik.Models
{
    public class ControlProcessor
    {
        public string HostName { get; set; }
        public string Name { get; set; }
        public string NameUpperCase => (Name ?? string.Empty).ToUpper();
        public int StationType { get; set; }
    }
}
