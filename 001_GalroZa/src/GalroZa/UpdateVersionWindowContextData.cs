using System.Net.Http;
using System.Security.Cryptography;

namespace GalroZa
{
    /// <summary>
    /// Tip text and progress value, set as the update window's DataContext.
    /// </summary>
    public class UpdateVersionWindowContextData
    {
        public string Tip { get; set; }

        public int DownProgressValue { get; set; }
    }
}
