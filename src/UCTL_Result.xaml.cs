/*
 * Displays simulation result text. The constructor subscribes to the MDataRecieved event of the
 * shared AchieveService instance, and on each event the handler clears the rich text box and
 * appends one paragraph per result file found on drive D, in a fixed order. Files are read as
 * GB2312 text, and absent files are skipped without notice, so the view may show some of them or
 * none. If subscribing throws, the message is shown and the control still loads, but it receives
 * no results.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using AssemblyTolSimu.DataService;
using System.IO;

namespace AssemblyTolSimu.UCTL
{
    /// <summary>
    /// UCTL_Result.xaml 的交互逻辑
    /// </summary>
    public partial class UCTL_Result : UserControl
    {
        public UCTL_Result()
        {
            InitializeComponent();
            try
            {
                // The shared instance holds this handler, so every UCTL_Result created adds its
                // own subscription and each one refreshes on every event.
                AchieveService.Instance.MDataRecieved += Instance_actionCalFinished;
            }
            catch(Exception ex) {
                MessageBox.Show(ex.Message);
            }
            
        }
        /// <summary>
        /// 接收仿真结果
        /// </summary>
        private void Instance_actionCalFinished()
        {
            //允许编码  
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            //清空内容
            this.TextContainer.Document.Blocks.Clear();
            //展示内容
            string filePath = @"d://Result_A.txt";
            //判读文件是否存在
            if (File.Exists(filePath))
            {
                //读取文件
                using (StreamReader sr = new StreamReader(filePath, Encoding.GetEncoding("gb2312")))
                {
                    // Each file is read whole into one string and added as a single run, so a file
                    // forms exactly one block.
                    Paragraph paragraph = new Paragraph();
                    // GB2312 decoding relies on the code-pages provider registered at the top of
                    // the handler; on .NET Core, GetEncoding throws for this name without it.
                    paragraph.Inlines.Add(sr.ReadToEnd());
                    // Because the document was cleared first, results from an earlier event are
                    // replaced rather than accumulated.
                    this.TextContainer.Document.Blocks.Add(paragraph);
                }
            }
            //展示内容
            filePath = @"d://Result_B.txt";
            //判读文件是否存在
            if (File.Exists(filePath))
            {
                //读取文件
                using (StreamReader sr = new StreamReader(filePath, Encoding.GetEncoding("gb2312")))
                {
                    // The second file's paragraph follows the first file's, or becomes the first
                    // block if that file was absent.
                    Paragraph paragraph = new Paragraph();
                    paragraph.Inlines.Add(sr.ReadToEnd());
                    this.TextContainer.Document.Blocks.Add(paragraph);
                }
            }
            //展示内容
            filePath = @"d://Result_C.txt";
            //判读文件是否存在
            if (File.Exists(filePath))
            {
                //读取文件
                using (StreamReader sr = new StreamReader(filePath, Encoding.GetEncoding("gb2312")))
                {
                    // Same read-and-append pattern, so block order always matches the order of
                    // these checks.
                    Paragraph paragraph = new Paragraph();
                    paragraph.Inlines.Add(sr.ReadToEnd());
                    this.TextContainer.Document.Blocks.Add(paragraph);
                }
            }
            //展示内容
            filePath = @"d://Result_Encoder.txt";
            //判读文件是否存在
            if (File.Exists(filePath))
            {
                //读取文件
                using (StreamReader sr = new StreamReader(filePath, Encoding.GetEncoding("gb2312")))
                {
                    // Nothing separates the blocks except paragraph boundaries; the file text
                    // supplies any headings.
                    Paragraph paragraph = new Paragraph();
                    paragraph.Inlines.Add(sr.ReadToEnd());
                    this.TextContainer.Document.Blocks.Add(paragraph);
                }
            }
            //展示内容
            filePath = @"d://BearingA.txt";
            //判读文件是否存在
            if (File.Exists(filePath))
            {
                //读取文件
                using (StreamReader sr = new StreamReader(filePath, Encoding.GetEncoding("gb2312")))
                {
                    // Each reader is disposed by its using block before the next file is opened.
                    Paragraph paragraph = new Paragraph();
                    paragraph.Inlines.Add(sr.ReadToEnd());
                    this.TextContainer.Document.Blocks.Add(paragraph);
                }
            }
            //展示内容
            filePath = @"d://BearingB.txt";
            //判读文件是否存在
            if (File.Exists(filePath))
            {
                //读取文件
                using (StreamReader sr = new StreamReader(filePath, Encoding.GetEncoding("gb2312")))
                {
                    // If one of these files is locked or unreadable, the exception leaves this
                    // handler and later files are not shown.
                    Paragraph paragraph = new Paragraph();
                    paragraph.Inlines.Add(sr.ReadToEnd());
                    this.TextContainer.Document.Blocks.Add(paragraph);
                }
            }
            //展示内容
            filePath = @"d://calresult.txt";
            //判读文件是否存在
            if (File.Exists(filePath))
            {
                //读取文件
                using (StreamReader sr = new StreamReader(filePath, Encoding.GetEncoding("gb2312")))
                {
                    // calresult.txt is checked last, so when present it is always the bottom
                    // block.
                    Paragraph paragraph = new Paragraph();
                    paragraph.Inlines.Add(sr.ReadToEnd());
                    this.TextContainer.Document.Blocks.Add(paragraph);
                }
            }
        }
    }
}
