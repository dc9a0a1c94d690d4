/*
 * Empty class with only a parameterless constructor, which the NoInlining attribute keeps from
 * being inlined.
 */
using System.Runtime.CompilerServices;
namespace GalroZa
{
    public class AboutWindowContextData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AboutWindowContextData()
        {
        }
    }
}
