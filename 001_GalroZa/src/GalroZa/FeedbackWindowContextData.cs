/*
 * Holds the two feedback text fields, and each setter raises PropertyChanged with the property's
 * name, so values set from code, such as the prefilled contact, reach the bound controls.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Net.Http;
using Jint.Native;

namespace GalroZa
{
    /// <summary>
    /// Each setter raises PropertyChanged, so code-side changes appear in the TextBoxes.
    /// </summary>
    public class FeedbackWindowContextData : INotifyPropertyChanged
    {
        string contact = null;

        string suggest = null;

        /// <summary>
        /// 邮箱
        /// </summary>
        public string Contact {
            get
            {
                return contact;
            }
            set
            {
                // The event is raised even when the value is unchanged; with no subscribers, the
                // null-conditional call does nothing.
                contact = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Contact)));
            }
        }

        /// <summary>
        /// 建议
        /// </summary>
        public string Suggest
        {
            get
            {
                return suggest;
            }
            set
            {
                suggest = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Suggest)));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
