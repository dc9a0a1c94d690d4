/*
 * Shows one session account's nickname, balance, avatar and an "is current" marker. Each
 * dependency property has a changed callback that copies the new value straight into a named
 * element from the XAML, so the text, image and marker change only when a value actually changes.
 * Because WPF does not run these callbacks for default values, the elements keep whatever the XAML
 * gives them until a property is first set to a different value. The avatar is loaded only from
 * absolute URIs.
 */
namespace GalroZa.Usercontrols
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Imaging;

    /// <summary>
    /// SessionAccountControl.xaml 的交互逻辑
    /// </summary>
    public partial class SessionAccountControl : UserControl
    {
        #region DependencyProperty
        /// <summary>
        /// 昵称属性
        /// </summary>
        public static readonly DependencyProperty Nickname_Property = DependencyProperty.Register(
            name: nameof(Nickname),
            propertyType: typeof(string),
            ownerType: typeof(SessionAccountControl),
            typeMetadata: new PropertyMetadata(defaultValue: "", propertyChangedCallback: new PropertyChangedCallback(Nickname_PropertyChanged)));
        /// <summary>
        /// 余额属性
        /// </summary>
        public static readonly DependencyProperty Balance_Property = DependencyProperty.Register(
            name: nameof(Balance),
            propertyType: typeof(string),
            ownerType: typeof(SessionAccountControl),
            typeMetadata: new PropertyMetadata(defaultValue: "", propertyChangedCallback: new PropertyChangedCallback(Balance_PropertyChanged)));
        /// <summary>
        /// 头像属性
        /// </summary>
        public static readonly DependencyProperty HeadingPic_Property = DependencyProperty.Register(
            name: nameof(HeadingPic),
            propertyType: typeof(string),
            ownerType: typeof(SessionAccountControl),
            typeMetadata: new PropertyMetadata(defaultValue: "", propertyChangedCallback: new PropertyChangedCallback(HeadingPic_PropertyChanged)));
        /// <summary>
        /// 当前在运行的会话账户属性
        /// </summary>
        public static readonly DependencyProperty IsCurrent_Property = DependencyProperty.Register(
            name: nameof(IsCurrent),
            propertyType: typeof(bool),
            ownerType: typeof(SessionAccountControl),
            typeMetadata: new PropertyMetadata(defaultValue: true, propertyChangedCallback: new PropertyChangedCallback(IsCurrent_PropertyChanged)));

        public SessionAccountControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 当前运行账户昵称
        /// </summary>
        public string Nickname
        {
            // The value comes from the property system, so this returns bound or set values; the
            // callback below is what puts them on screen.
            get => (string)GetValue(dp: Nickname_Property);
            set => SetValue(dp: Nickname_Property, value: value);
        }

        /// <summary>
        /// 昵称变化后更新显示
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void Nickname_PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // A null nickname clears the text, because `as string` yields null, which the
            // TextBlock shows as empty.
            if (d is SessionAccountControl control)
                control.txbAccount_Nickname.Text = e.NewValue as string;
        }

        /// <summary>
        /// 当前运行账户余额
        /// </summary>
        public string Balance
        {
            get => (string)GetValue(dp: Balance_Property);
            set => SetValue(dp: Balance_Property, value: value);
        }

        /// <summary>
        /// 余额变化后更新显示
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void Balance_PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The balance is shown as the raw string, with no parsing or formatting.
            if (d is SessionAccountControl control)
                control.txbAccount_Balance.Text = e.NewValue as string;
        }

        /// <summary>
        /// 当前运行账户头像
        /// </summary>
        public string HeadingPic
        {
            // Any string is stored here, but only an absolute URI changes the image.
            get => (string)GetValue(dp: HeadingPic_Property);
            set => SetValue(dp: HeadingPic_Property, value: value);
        }

        /// <summary>
        /// 头像变化后更新显示
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void HeadingPic_PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // A null, relative or malformed value fails one of the tests, so the previous image
            // stays in place rather than being cleared. For example, "avatar.png" is not absolute
            // and is ignored.
            if (d is SessionAccountControl control && e.NewValue is string url && Uri.TryCreate(uriString: url, uriKind: UriKind.Absolute, result: out Uri uri))
                control.gravatarAccount_HeadingPic.Source = new BitmapImage(uriSource: uri);
        }

        /// <summary>
        /// 是否为当前运行账户
        /// </summary>
        public bool IsCurrent
        {
            // The default is true, and because that default never fires the callback, the marker
            // keeps its XAML visibility until IsCurrent becomes false.
            get => (bool)GetValue(dp: IsCurrent_Property);
            set => SetValue(dp: IsCurrent_Property, value: value);
        }

        /// <summary>
        /// 是否为当前运行账户变化后更新标记的可见性
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void IsCurrent_PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // true makes the marker visible and false collapses it, which frees its layout space
            // rather than only hiding it.
            if (d is SessionAccountControl control)
                control.txbIsCurrent.Visibility = e.NewValue is bool current && current ? Visibility.Visible : Visibility.Collapsed;
        }
        #endregion DependencyProperty
    }
}
