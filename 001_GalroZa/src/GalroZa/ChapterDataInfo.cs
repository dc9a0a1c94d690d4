/*
 * Wraps a bookdown.BookChapterInfo as a WPF binding source for one chapter row. It exposes the
 * chapter's title, description and link, plus display values derived from the index and from the
 * downloaded, self-edited and selected flags. Every setter that actually changes a value raises
 * PropertyChanged for the whole set of bound names through NotifyAllPropertyChanged, so derived
 * text and brushes refresh together. SetTransUI serves the AI translation flow: it stores pending
 * raw and translated text and a stage, then refreshes the row.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

namespace GalroZa
{
    public class ChapterDataInfo : INotifyPropertyChanged
    {
        private bookdown.BookChapterInfo _MBookChapterInfo;
        private int _ChapterIndex;
        private bool _IsDownFinished;
        private bool _IsSelfEdit;
        private bool _IsSelected;

        public bookdown.BookChapterInfo MBookChapterInfo
        {
            get { return _MBookChapterInfo; }
            set
            {
                // Compares by reference, so assigning the same instance again raises nothing,
                // while a different instance with equal contents still refreshes every binding.
                if (object.ReferenceEquals(_MBookChapterInfo, value))
                    return;

                _MBookChapterInfo = value;

                NotifyAllPropertyChanged();
            }
        }

        /// <summary>
        /// These three read MBookChapterInfo without a null check, so it must be assigned before a
        /// binding reads them; FileName below uses ?. and yields null instead.
        /// </summary>
        public string ChapterTitle { get => MBookChapterInfo.Title; }
        public string ChapterDesc { get => MBookChapterInfo.Desc; }
        public string Href { get => MBookChapterInfo.Href; }

        /// <summary>
        /// Gives the zero-based index as text, so index 3 becomes "3".
        /// </summary>
        public string ChapterAlaboNum { get => ChapterIndex + ""; }

        public string ChapterTip { get => ""; }

        public int ChapterIndex
        {
            get { return _ChapterIndex; }
            set
            {
                if (_ChapterIndex == value)
                    return;

                _ChapterIndex = value;

                NotifyAllPropertyChanged();
            }
        }
        public bool IsDownFinished
        {
            get { return _IsDownFinished; }
            set
            {
                if (_IsDownFinished == value)
                    return;

                _IsDownFinished = value;

                NotifyAllPropertyChanged();
            }
        }
        public bool IsSelfEdit
        {
            get { return _IsSelfEdit; }
            set
            {
                if (_IsSelfEdit == value)
                    return;

                _IsSelfEdit = value;

                NotifyAllPropertyChanged();
            }
        }

        public bool IsSelected
        {
            get { return _IsSelected; }
            set
            {
                if (_IsSelected == value)
                    return;

                _IsSelected = value;

                NotifyAllPropertyChanged();
            }
        }

        public Visibility BtnReDownloadChapter_Visibility
        {
            get => IsSelected ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Adds one for display, so ChapterIndex 0 shows as 第1章 while ChapterAlaboNum shows 0.
        /// </summary>
        public string ChapterDownStatusTitle => $"第{ChapterIndex + 1}章";
        /// <summary>
        /// Builds a new brush on each read, gray once the download has finished and orange before;
        /// the screen only updates because NotifyAllPropertyChanged raises this name.
        /// </summary>
        public SolidColorBrush ChapterDownStatusBackgroud_SolidColorBrush => new SolidColorBrush(IsDownFinished ? Color.FromRgb(0xAA, 0xAA, 0xAA) : Color.FromRgb(238, 119, 51));
        public SolidColorBrush BtnEditChapterContentBackgroud_SolidColorBrush => new SolidColorBrush(IsSelfEdit ? Color.FromRgb(0xEE, 119, 51) : Colors.LightGreen);

        /// <summary>
        /// Raises every bound name, derived ones included, because the derived getters have no
        /// setters of their own to announce a change.
        /// </summary>
        public void NotifyAllPropertyChanged()
        {
            // 这是提供数据，以展示给UI方
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ChapterTitle)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ChapterDesc)));

            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Href)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ChapterAlaboNum)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsDownFinished)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsSelfEdit)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ChapterIndex)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsSelected)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(BtnReDownloadChapter_Visibility)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ChapterDownStatusTitle)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ChapterDownStatusBackgroud_SolidColorBrush)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(BtnEditChapterContentBackgroud_SolidColorBrush)));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #region AI 翻译
        /// <summary>
        /// 章节文件名（原文、译文目录下同名）
        /// </summary>
        public string FileName { get => MBookChapterInfo?.FileName; }

        /// <summary>
        /// 编辑前的原文、译文（关闭编辑窗口时不为 null 则保存）
        /// </summary>
        public string _NeedUpSave_AITransRaw;
        public string _NeedUpSave_AITrans;

        public AutoAITransStates AITransState { get; set; }

        /// <summary>
        /// 原文、译文及状态改变后刷新界面；isNotify 为 false 的部分不通知
        /// </summary>
        public static void SetTransUI(ChapterDataInfo chapterDataInfo, string raw, string trans, AutoAITransStates state, bool isNotifyRaw, bool isNotifyTrans, bool isNotifyState)
        {
            chapterDataInfo._NeedUpSave_AITransRaw = raw;
            chapterDataInfo._NeedUpSave_AITrans = trans;
            chapterDataInfo.AITransState = state;
            // Marks the row as self-edited only when the translation is flagged for notification
            // and is non-empty, and clears the mark otherwise; a change here already triggers a
            // full refresh from the setter, so the refresh can run twice.
            chapterDataInfo.IsSelfEdit = isNotifyTrans && !string.IsNullOrEmpty(trans);
            // The flags only decide whether to refresh, not what: isNotifyRaw alone still raises
            // every property, and with all three false the stored text and state go unannounced.
            if (isNotifyRaw || isNotifyTrans || isNotifyState)
            {
                chapterDataInfo.NotifyAllPropertyChanged();
            }
        }
        #endregion
    }

    /// <summary>
    /// 章节 AI 翻译的阶段
    /// </summary>
    public enum AutoAITransStates
    {
        /// <summary>
        /// Members carry the explicit values 1, 4 and 9, so an integer cast lands on a named stage
        /// only for those three numbers.
        /// </summary>
        阶段1_原章节 = 1,
        阶段4_全部完成 = 4,
        阶段9_流程完结 = 9,
    }
}
