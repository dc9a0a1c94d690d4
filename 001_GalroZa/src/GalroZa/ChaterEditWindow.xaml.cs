/*
 * Opens a non-modal editor for one chapter, with the original text and its AI translation side by
 * side. ShowSelf reads both files from the task's directories and keeps each text in the chapter
 * object as a baseline. It then shows the texts and registers a Closed handler. The focus-loss
 * handlers move the chapter's translation stage as the user edits. On close, only texts that
 * differ from their baselines are written back. The stage is then recomputed, the chapter's UI is
 * updated, a manual entry is set in the task's cache and both file views are asked to refresh.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using GalroZa.bookdown;

namespace GalroZa
{
    /// <summary>
    /// ChaterEditWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ChaterEditWindow : Window
    {

        /// <summary>
        /// An instance with no properties, set as the window's DataContext.
        /// </summary>
        ChaterEditWindowDataContext _dataContext;
        /// <summary>
        /// Set only by ShowSelf after construction, which is why the focus handlers test for null.
        /// </summary>
        ChapterDataInfo _data;
        GalroZa.bookdown.BookTaskInfo _task;

        public ChaterEditWindow()
        {
            InitializeComponent();

            _dataContext = new ChaterEditWindowDataContext();
            this.DataContext = _dataContext;
        }

        /// <summary>
        /// Returns right after Show; the saving runs later, in the Closed handler, not before this
        /// method returns.
        /// </summary>
        public static ChaterEditWindow ShowSelf(GalroZa.bookdown.BookTaskInfo bookTaskInfo, ChapterDataInfo chapterDataInfo)
        {
            ChaterEditWindow window = new ChaterEditWindow();
            window._data = chapterDataInfo;
            window._task = bookTaskInfo;

            // 获取原文内容
            {
                // A missing file leaves the text, and so the baseline, as an empty string.
                var path = System.IO.Path.Combine(window._task.RawCh_DirPath, chapterDataInfo.FileName);
                string txt = "";
                if (System.IO.File.Exists(path))
                {

                    txt = ConfigClass.OpenTxt(path);
                }
                window.Dispatcher.Invoke(() =>
                {
                    window.txbRawContent.Text = null;
                    window.txbRawContent.Text = txt;
                }, DispatcherPriority.Input);

                // 存一个备份
                chapterDataInfo._NeedUpSave_AITransRaw = txt;

            }

            // 获取译文内容
            {
                // Same lookup as for the original, against the translation directory.
                var path = System.IO.Path.Combine(window._task.AITransCh_DirPath, chapterDataInfo.FileName);
                string txt = "";
                if (System.IO.File.Exists(path))
                    txt = ConfigClass.OpenTxt(path);

                // 待修改标记
                {
                    // A chapter not yet finished shows a marker line in the box, so the close
                    // handler's "//待修改" check keeps unfinished text from counting as done until
                    // the marker is removed by hand.
                    if (chapterDataInfo.AITransState != AutoAITransStates.阶段4_全部完成 && chapterDataInfo.AITransState != AutoAITransStates.阶段9_流程完结)
                        chapterDataInfo._NeedUpSave_AITrans = "//待修改" + CommTool.NewLine + txt;
                    else
                        chapterDataInfo._NeedUpSave_AITrans = txt;
                }

                window.Dispatcher.Invoke(() =>
                {
                    window.txbSelfContent.Text = null;
                    window.txbSelfContent.Text = chapterDataInfo._NeedUpSave_AITrans;
                }, DispatcherPriority.Input);
            }

            // Places the editor at the task window's top-left corner.
            window.Top = bookTaskInfo.Window.Top;
            window.Left = bookTaskInfo.Window.Left;

            window.Closed += (s, e) =>
            {
                // 保存文件
                {
                    if (window._data._NeedUpSave_AITransRaw != null)
                    {
                        string txt = window.txbRawContent.Text as string;


                        var path = System.IO.Path.Combine(window._task.RawCh_DirPath, window._data.FileName);
                        // Only an edited text is written, and then also to a file not there yet.
                        if (txt != window._data._NeedUpSave_AITransRaw)
                        {
                            // For example, opening "abc" and saving "abcd" writes the file and
                            // resets the stage, while leaving "abc" as it was does neither.
                            ConfigClass.WriteTxt(path, txt);

                            // An edited original sends the chapter back to stage 1; the
                            // translation block below may then raise it to stage 4.
                            chapterDataInfo.AITransState = AutoAITransStates.阶段1_原章节;
                        }

                        window._task?.Log($"[{chapterDataInfo.FileName}]保存修改-原文", NLog.LogLevel.Info);
                    }


                    if (window._data._NeedUpSave_AITrans != null)
                    {
                        string txt = window.txbSelfContent.Text as string;

                        // 存储译文
                        var path = System.IO.Path.Combine(window._task.AITransCh_DirPath, window._data.FileName);
                        // The baseline already holds the marker line, so an unedited box with the
                        // marker is not written; removing the marker makes the text differ, and
                        // the file is saved without it.
                        if (txt != window._data._NeedUpSave_AITrans)
                        {
                            ConfigClass.WriteTxt(path, txt);
                        }
                        window._task?.Log($"[{chapterDataInfo.FileName}]保存修改-译文", NLog.LogLevel.Info);

                        // 成功翻译过就标记为完成
                        var a = txt != null && !txt.Contains("//待修改");
                        var b = chapterDataInfo.AITransState != AutoAITransStates.阶段4_全部完成 && chapterDataInfo.AITransState != AutoAITransStates.阶段9_流程完结;
                        // The first test only rules out null; the length must be over 10.
                        var c = txt?.Length != null && txt.Length > 10;
                        chapterDataInfo.AITransState = (a && b && c) ? AutoAITransStates.阶段4_全部完成 : chapterDataInfo.AITransState;
                    }

                }

                // 翻译UI
                {
                    // Gets the final box texts and the stage just computed.
                    ChapterDataInfo.SetTransUI(
                        chapterDataInfo,
                        window.txbRawContent.Text as string,
                        window.txbSelfContent.Text as string,
                        chapterDataInfo.AITransState,
                        true,
                        true,
                        true
                        );

                }

                // 【错误修复计数功能】 减少修改过的
                {
                    // 添加键值对，如果已存在则修改其附加字典属性
                    if (!window._task.ExtraKvCacheTable.ContainsKey($"{chapterDataInfo.FileName}-调用次数"))
                    {
                        window._task.ExtraKvCacheTable.Add($"{chapterDataInfo.FileName}-调用次数", new Dictionary<string, Int64>());
                    }

                    var count = window._task.ExtraKvCacheTable[$"{chapterDataInfo.FileName}-调用次数"];

                    // 添加新的
                    if (!count.ContainsKey("手动"))
                    {
                        // The "手动" entry is overwritten with the same value each time, never
                        // accumulated.
                        count.Add("手动", -10000);
                    }
                    else
                    {
                        count["手动"] = -10000;
                    }
                    // 保存修改
                    window._task.ExtraKvCacheTable[$"{chapterDataInfo.FileName}-调用次数"] = count;
                }


                // Both views refresh through optional callbacks; a missing callback is skipped.
                window._task.RawCh_FW.UpDataUI?.Invoke();
                window._task.AITransCh_FW.UpDataUI?.Invoke();
            };

            window.Show();
            return window;
        }

        private void txbRawContent_GotFocus(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Returns the saved translation file's text, or "" if the file is absent.
        /// </summary>
        private string ReadSelfContent()
        {
            string txt;
            var path = System.IO.Path.Combine(_task.AITransCh_DirPath, _data.FileName);
            if (System.IO.File.Exists(path))
                txt = ConfigClass.OpenTxt(path);
            else
                txt = "";
            return txt;
        }
        /// <summary>
        /// Reads the same path and applies the same fallback as ReadSelfContent.
        /// </summary>
        private string ReadSavedSelfContent()
        {
            string txt;
            var path = System.IO.Path.Combine(_task.AITransCh_DirPath, _data.FileName);
            if (System.IO.File.Exists(path))
                txt = ConfigClass.OpenTxt(path);
            else
                txt = "";
            return txt;
        }

        /// <summary>
        /// Sends a finished chapter (stage 4 or 9) back to stage 1 when the original differs from
        /// its baseline and is over 10 characters. For example, changing one word in a
        /// 500-character finished original resets it.
        /// </summary>
        private void txbRawContent_LostFocus(object sender, RoutedEventArgs e)
        {
            if (_data != null)
            {
                if (_data._NeedUpSave_AITransRaw != null && txbRawContent.Text != null)
                {
                    // 成功翻译过就标记为完成
                    var a = _data.AITransState == AutoAITransStates.阶段4_全部完成 || _data.AITransState == AutoAITransStates.阶段9_流程完结;
                    // The length check short-cuts the full comparison; either way this is true
                    // only when the texts differ.
                    var b = (_data._NeedUpSave_AITransRaw as string).Length != (txbRawContent.Text as string).Length || _data._NeedUpSave_AITransRaw.ToString() != txbRawContent.Text.ToString();
                    var c = txbRawContent.Text as string != null && (txbRawContent.Text as string).Length > 10;

                    if (a && b && c)
                    {
                        _data.AITransState = AutoAITransStates.阶段1_原章节;
                    }
                }
            }
        }

        /// <summary>
        /// Marks the chapter stage 4 when the translation has no marker, differs from its baseline
        /// and is over 40 characters. A 41-character edited text qualifies; the close handler
        /// itself needs only more than 10.
        /// </summary>
        private void txbSelfContent_LostFocus(object sender, RoutedEventArgs e)
        {
            if (_data != null)
            {
                if (_data._NeedUpSave_AITrans != null && txbSelfContent.Text != null)
                {
                    // 成功翻译过就标记为完成
                    var a = txbSelfContent.Text as string != null && !(txbSelfContent.Text as string).Contains("//待修改");
                    var b = ((_data._NeedUpSave_AITrans as string).Length != (txbSelfContent.Text as string).Length || _data._NeedUpSave_AITrans.ToString() != txbSelfContent.Text.ToString());
                    var c = txbSelfContent.Text as string != null && (txbSelfContent.Text as string).Length > 40;

                    if (a && b && c)
                    {
                        _data.AITransState = AutoAITransStates.阶段4_全部完成;
                    }
                }
            }
        }

        #region Window按键
        /// <summary>
        /// Closing fires the Closed handler from ShowSelf, which does the saving.
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        #endregion

    }

    /// <summary>
    /// Declares PropertyChanged but has no bindable properties.
    /// </summary>
    public class ChaterEditWindowDataContext : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
    }

}
