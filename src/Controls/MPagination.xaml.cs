/*
 * Displays a row of page-number buttons plus previous and next handlers, and lets a host page
 * through a data set of a given size. The state lives in dependency properties. Changing DataNum
 * or PageSize recomputes PageNum with ceiling division and may move PageIndex. Each change of
 * PageIndex raises PageIndexChange and then calls Paint, which rebuilds the buttons inside
 * PanelPages. Clicking a page button, using the previous or next buttons, or entering a value in
 * the number box only sets PageIndex, so every path to a new page goes through OnPageIndexChanged.
 */
using MyWPFControl.Models;
using System;
using System.Windows;
using System.Windows.Controls;

namespace MyWPFControl.Controls
{
    /// <summary>
    /// 分页控件
    /// </summary>
    public partial class MPagination : UserControl
    {
        /// <summary>
        /// 当前页码
        /// </summary>
        public int PageIndex
        {
            get { return (int)GetValue(PageIndexProperty); }
            // The setter does not check the range. The handlers that write PageIndex keep it
            // between 1 and PageNum themselves: Previous_Click, Next_Click, BtnPage_Click,
            // MNumBox_ValueChanged and the two count callbacks.
            set { if ((int)GetValue(PageIndexProperty) == value) return; SetValue(PageIndexProperty, value); }
        }

        /// <summary>
        /// 当前页码
        /// </summary>
        public static readonly DependencyProperty PageIndexProperty = DependencyProperty.Register(nameof(PageIndex),
                           typeof(int), typeof(MPagination),
                           new PropertyMetadata(0, OnPageIndexChanged));
        /// <summary>
        /// PageIndexChange is raised before Paint, so handlers run while the previous page's
        /// buttons are still displayed.
        /// </summary>
        private static void OnPageIndexChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MPagination control = (MPagination)d;
            control.PageIndexChange?.Invoke(d, EventArgs.Empty);
            control.Paint();
        }


        /// <summary>
        /// 页大小
        /// </summary>
        public int PageSize
        {
            get { return (int)GetValue(PageSizeProperty); }
            set { if ((int)GetValue(PageSizeProperty) == value) return; SetValue(PageSizeProperty, value); }
        }

        /// <summary>
        /// 页大小
        /// </summary>
        public static readonly DependencyProperty PageSizeProperty = DependencyProperty.Register(nameof(PageSize),
                           typeof(int), typeof(MPagination),
                           new PropertyMetadata(20, OnPageSizeChanged));
        private static void OnPageSizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MPagination control = (MPagination)d;
            // This is ceiling division. DataNum 45 with PageSize 20 gives 2 + 1 = 3 pages, and 40
            // gives exactly 2. PageNum is set, and PageIndex moved back to the last page when it
            // lies beyond it, before PageSizeChange is raised so that handlers read the new page
            // count and a page that exists.
            control.PageNum = control.DataNum / control.PageSize + (control.DataNum % control.PageSize == 0 ? 0 : 1);
            // The PageNum > 0 test stops PageIndex from being set to 0 when there is no data. For
            // example, PageIndex 5 with DataNum 45 and a new PageSize of 20 gives PageNum 3, so
            // PageIndex becomes 3.
            if (control.PageIndex > control.PageNum && control.PageNum > 0)
            {
                control.PageIndex = control.PageNum;
            }
            control.PageSizeChange?.Invoke(d, EventArgs.Empty);
            control.Paint();
        }


        /// <summary>
        /// 总页数
        /// </summary>
        public int PageNum
        {
            get { return (int)GetValue(PageNumProperty); }
            // The setter is private because PageNum is only derived, in OnPageSizeChanged and
            // OnDataNumChanged.
            private set { if ((int)GetValue(PageNumProperty) == value) return; SetValue(PageNumProperty, value); }
        }

        /// <summary>
        /// 总页数
        /// </summary>
        public static readonly DependencyProperty PageNumProperty = DependencyProperty.Register(nameof(PageNum),
                           typeof(int), typeof(MPagination),
                           new PropertyMetadata(0, OnPageNumChanged));
        private static void OnPageNumChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }


        /// <summary>
        /// 总数据数
        /// </summary>
        public int DataNum
        {
            get { return (int)GetValue(DataNumProperty); }
            set { SetValue(DataNumProperty, value); }
        }

        /// <summary>
        /// 总数据数
        /// </summary>
        public static readonly DependencyProperty DataNumProperty = DependencyProperty.Register(nameof(DataNum),
                           typeof(int), typeof(MPagination),
                           new PropertyMetadata(0, OnDataNumChanged));
        private static void OnDataNumChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MPagination control = (MPagination)d;
            // Same ceiling division as the page-size callback. DataNum 0 gives PageNum 0, so Paint
            // draws no buttons.
            control.PageNum = control.DataNum / control.PageSize + (control.DataNum % control.PageSize == 0 ? 0 : 1);
            // A new total always returns to page 1. If the control is already on page 1, setting
            // PageIndex would not fire its callback, so Paint is called directly. Otherwise the
            // PageIndex change repaints and raises PageIndexChange.
            if (control.PageIndex == 1)
            {
                control.Paint();
            }
            else
            {
                control.PageIndex = 1;
            }
        }


        /// <summary>
        /// 页码最大按钮数
        /// </summary>
        public int MaxPageButtonNum
        {
            get { return (int)GetValue(MaxPageButtonNumProperty); }
            // The setter raises values below 9 to 9, which keeps enough slots for the first page,
            // two ellipses and the last page. WPF bindings and XAML call SetValue directly and
            // skip this setter, so those values are not raised.
            set { if ((int)GetValue(MaxPageButtonNumProperty) == value) return; value = value < 9 ? 9 : value; SetValue(MaxPageButtonNumProperty, value); }
        }

        /// <summary>
        /// 页码最大按钮数
        /// </summary>
        public static readonly DependencyProperty MaxPageButtonNumProperty = DependencyProperty.Register(nameof(MaxPageButtonNum),
                           typeof(int), typeof(MPagination),
                           new PropertyMetadata(9, OnMaxPageButtonNumChanged));
        private static void OnMaxPageButtonNumChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MPagination control = (MPagination)d;
            // Only a repaint is needed, because the button cap does not affect PageNum or
            // PageIndex.
            control.Paint();
        }

        /// <summary>
        /// 是否显示总数
        /// </summary>
        public bool IsShowTotalNum
        {
            get { return (bool)GetValue(IsShowTotalNumProperty); }
            set { SetValue(IsShowTotalNumProperty, value); }
        }

        /// <summary>
        /// 是否显示总数
        /// </summary>
        public static readonly DependencyProperty IsShowTotalNumProperty = DependencyProperty.Register(nameof(IsShowTotalNum), typeof(bool), typeof(MPagination), new PropertyMetadata(true));


        /// <summary>
        /// 是否显示页大小选择
        /// </summary>
        public bool IsShowPageSize
        {
            get { return (bool)GetValue(IsShowPageSizeProperty); }
            set { SetValue(IsShowPageSizeProperty, value); }
        }

        /// <summary>
        /// 是否显示页大小选择
        /// </summary>
        public static readonly DependencyProperty IsShowPageSizeProperty = DependencyProperty.Register("IsShowPageSize", typeof(bool), typeof(MPagination), new PropertyMetadata(true));


        /// <summary>
        /// 是否显示页码跳转
        /// </summary>
        public bool IsShowGoto
        {
            get { return (bool)GetValue(IsShowGotoProperty); }
            set { SetValue(IsShowGotoProperty, value); }
        }
        /// <summary>
        /// 是否显示页码跳转
        /// </summary>
        public static readonly DependencyProperty IsShowGotoProperty = DependencyProperty.Register("IsShowGoto", typeof(bool), typeof(MPagination), new PropertyMetadata(true));

        /// <summary>
        /// 每页显示数选择
        /// </summary>
        public int[] PageSizes
        {
            get { return (int[])GetValue(PageSizesProperty); }
            set { SetValue(PageSizesProperty, value); }
        }
        /// <summary>
        /// 每页显示数选择
        /// </summary>
        public static readonly DependencyProperty PageSizesProperty = DependencyProperty.Register("PageSizes", typeof(int[]), typeof(MPagination), new PropertyMetadata(new int[] { 10, 20, 30, 50, 100 }));

        /// <summary>
        /// 页码发生改变时的事件
        /// </summary>
        public event EventHandler PageIndexChange;
        /// <summary>
        /// 页大小发生改变时的事件
        /// </summary>
        public event EventHandler PageSizeChange;

        /// <summary>
        /// 生成页面按钮
        /// </summary>
        /// <param name="index">页码</param>
        private void PaintPageButton(int index)
        {
            // Index -1 stands for an ellipsis. That button gets no Click handler and no name, so
            // it cannot be used to navigate.
            switch (index)
            {
                //页号-1是省略号
                case -1:
                    {
                        MButton BtnEllipsis = new MButton()
                        {
                            Square = true,
                            Content = "…",
                        };
                        PanelPages.Children.Add(BtnEllipsis);
                        break;
                    }
                //其他页号
                default:
                    {
                        // The name embeds the page number, and BtnPage_Click parses it back. The
                        // current page's button is styled Primary and the others Secondary.
                        MButton Btn = new MButton()
                        {
                            Name = $"PageBtn_{index}",
                            Square = true,
                            Content = index,
                            Type = index == PageIndex ? ControlType.Primary : ControlType.Secondary
                        };
                        Btn.Click += BtnPage_Click;
                        PanelPages.Children.Add(Btn);
                        break;
                    }
            }
        }

        /// <summary>
        /// The constructor does not call Paint, and property callbacks do not run for default
        /// values. No buttons appear until DataNum, PageSize, PageIndex or MaxPageButtonNum
        /// changes.
        /// </summary>
        public MPagination()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 切换上一页
        /// </summary>
        private void Previous_Click(object sender, RoutedEventArgs e)
        {
            // This stops at page 1, so PageIndex never drops below 1 from this button.
            if (PageIndex > 1)
            {
                PageIndex--;
            }
        }

        /// <summary>
        /// 切换下一页
        /// </summary>
        private void Next_Click(object sender, RoutedEventArgs e)
        {
            // This stops at PageNum. When PageNum is 0, nothing happens.
            if (PageIndex < PageNum)
            {
                PageIndex++;
            }
        }

        /// <summary>
        /// 重新绘制分页
        /// </summary>
        private void Paint()
        {
            // All existing buttons are discarded and the row is rebuilt from scratch on every
            // repaint.
            PanelPages.Children.Clear();
            //总页数大于最大页码按钮数
            if (PageNum > MaxPageButtonNum)
            {
                // idxMax is the cap halved and rounded up, for example 5 for a cap of 9. Current
                // pages up to idxMax use the head layout and pages above PageNum - idxMax use the
                // tail layout. For a cap of 9 and 20 pages, PageIndex 3 draws 1 2 3 4 5 6 7 … 20.
                int idxMax = MaxPageButtonNum / 2 + (MaxPageButtonNum % 2 == 0 ? 0 : 1);
                for (int i = 1; i <= MaxPageButtonNum; i++)
                {
                    if (i == 1)
                    {
                        //插入第一页
                        PaintPageButton(1);
                    }
                    else if (i == MaxPageButtonNum)
                    {
                        //插入最后一页
                        PaintPageButton(PageNum);
                    }
                    else if (PageIndex <= idxMax && i < MaxPageButtonNum - 1)
                    {
                        //当前页在头靠近按钮数的一半
                        PaintPageButton(i);
                    }
                    else if (PageIndex > PageNum - idxMax && i > 2)
                    {
                        //当前页在尾巴靠近按钮数的一半
                        int num = PageNum - MaxPageButtonNum + i;
                        // This is the tail layout. With a cap of 9, 20 pages and PageIndex 18,
                        // slots 3 to 8 give 20 - 9 + i, which is 14 to 19. The row reads 1 … 14 15
                        // 16 17 18 19 20.
                        PaintPageButton(num);
                    }
                    else if (PageIndex > idxMax && PageIndex <= PageNum - idxMax)
                    {
                        //当前页在中部则两侧插入省略号
                        if (i == 2 || i == MaxPageButtonNum - 1)
                        {
                            // In the middle layout, slots 2 and cap - 1 are ellipses that separate
                            // the first and last pages from the window around the current page.
                            PaintPageButton(-1);
                        }
                        else
                        {
                            // This centres the window on PageIndex. With a cap of 9, idxMax 5, 20
                            // pages and PageIndex 10, slots 3 to 7 give 8 to 12. The row reads 1 …
                            // 8 9 10 11 12 … 20.
                            int num = PageIndex + i - idxMax;
                            PaintPageButton(num);
                        }
                    }
                    else
                    {
                        //插入省略号
                        PaintPageButton(-1);
                    }
                }
            }
            //直接插入全部页数按钮
            else
                for (int i = 1; i <= PageNum; i++)
                {
                    // When the pages fit within the cap, every page gets a button and no ellipsis
                    // is drawn.
                    PaintPageButton(i);
                }
        }

        /// <summary>
        /// 页码按钮点击事件
        /// </summary>
        private void BtnPage_Click(object sender, RoutedEventArgs e)
        {
            MButton mBtn = sender as MButton;
            // This relies on the "PageBtn_{index}" naming from PaintPageButton. The part after the
            // underscore is the page number.
            PageIndex = int.Parse(mBtn.Name.Split('_')[1]);
        }

        private void MNumBox_ValueChanged(object sender, EventArgs e)
        {
            MNumBox num = sender as MNumBox;
            // Values outside 1..PageNum are ignored, so a jump never leaves PageIndex out of
            // range.
            if (num.Value <= 0 || num.Value > PageNum) return;
            PageIndex = num.Value;
            // The box is cleared after a successful jump, so it is empty for the next entry.
            num.Text = "";
        }
    }
}
