// Stand-in for the HandyControl package (not served by any registry here): only the types and
// members this program uses, written from its callers, in plain WPF.
using System.Windows.Markup;

[assembly: XmlnsDefinition("https://handyorg.github.io/handycontrol", "HandyControl.Controls")]
[assembly: XmlnsPrefix("https://handyorg.github.io/handycontrol", "hc")]
