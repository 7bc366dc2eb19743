// Replacement of the DotNetMagic UI library's wizard controls, which no registry serves. Written
// from the plug-in's calls: the pages show one at a time under a header with the title, the picture
// and the page's Title and SubTitle, above the Back, Next, Finish and Cancel buttons.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;

namespace Crownwood.DotNetMagic.Controls
{
    public enum Status { Yes, No }

    public class WizardPage : Panel
    {
        public string CaptionTitle { get; set; }
        public string Title { get; set; }
        public string SubTitle { get; set; }
        public string ToolTip { get; set; }
        public bool FullPage { get; set; }
        public bool Selected { get; set; }
        public Color InactiveBackColor { get; set; }
        public Color InactiveTextBackColor { get; set; }
        public Color InactiveTextColor { get; set; }
        public Color SelectBackColor { get; set; }
        public Color SelectTextBackColor { get; set; }
        public Color SelectTextColor { get; set; }

        internal void RaiseEnter()
        {
            OnEnter(EventArgs.Empty);
        }
    }

    public class WizardControl : UserControl
    {
        public event CancelEventHandler NextClick;
        public event CancelEventHandler BackClick;
        public event EventHandler FinishClick;
        public event EventHandler CancelClick;

        public readonly Panel HeaderPanel = new Panel();
        public readonly Panel TrailerPanel = new Panel();
        public readonly WizardPageCollection WizardPages;

        readonly Label titleLabel = new Label();
        readonly Label pageLabel = new Label();
        readonly PictureBox pictureBox = new PictureBox();
        readonly Button backButton = new Button(), nextButton = new Button(), finishButton = new Button(), cancelButton = new Button();
        Status showBack = Status.Yes, enableBack = Status.Yes, showNext = Status.Yes, enableNext = Status.Yes, showFinish = Status.Yes;
        int selectedIndex = -1;

        public WizardControl()
        {
            Panel pagePanel = new Panel();
            pagePanel.Dock = DockStyle.Fill;
            WizardPages = new WizardPageCollection(pagePanel);
            Dock = DockStyle.Fill;

            pictureBox.Dock = DockStyle.Right;
            pictureBox.Width = 72;
            pictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            titleLabel.Dock = DockStyle.Top;
            titleLabel.Font = new Font(Font, FontStyle.Bold);
            pageLabel.Dock = DockStyle.Fill;
            HeaderPanel.Controls.AddRange(new Control[] { pageLabel, titleLabel, pictureBox });

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Fill;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            AddButton(buttons, cancelButton, "Cancel");
            AddButton(buttons, finishButton, "Finish");
            AddButton(buttons, nextButton, "Next");
            AddButton(buttons, backButton, "Back");
            TrailerPanel.Controls.Add(buttons);

            backButton.Click += delegate { MovePage(BackClick, -1); };
            nextButton.Click += delegate { MovePage(NextClick, 1); };
            finishButton.Click += delegate { if (FinishClick != null) FinishClick(this, EventArgs.Empty); };
            cancelButton.Click += delegate { if (CancelClick != null) CancelClick(this, EventArgs.Empty); };

            Controls.AddRange(new Control[] { pagePanel, HeaderPanel, TrailerPanel });
        }

        static void AddButton(Control buttons, Button button, string text)
        {
            button.Name = text + "Button";
            button.Text = text;
            buttons.Controls.Add(button);
        }

        // Unless a handler cancels, the control moves one page.
        void MovePage(CancelEventHandler handler, int step)
        {
            CancelEventArgs e = new CancelEventArgs();
            if (handler != null)
                handler(this, e);
            if (!e.Cancel && selectedIndex + step >= 0 && selectedIndex + step < WizardPages.Count)
                SelectedIndex = selectedIndex + step;
        }

        public string Title
        {
            get { return titleLabel.Text; }
            set { titleLabel.Text = value; }
        }

        public Image Picture
        {
            get { return pictureBox.Image; }
            set { pictureBox.Image = value; }
        }

        // Each time it is set, that page shows, the others hide, and the page's Enter event is raised.
        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                selectedIndex = value;
                for (int i = 0; i < WizardPages.Count; i++)
                    WizardPages[i].Visible = i == value;
                if (value < 0 || value >= WizardPages.Count)
                    return;
                pageLabel.Text = WizardPages[value].Title + "\n" + WizardPages[value].SubTitle;
                WizardPages[value].RaiseEnter();
            }
        }

        public Status ShowBackButton
        {
            get { return showBack; }
            set { showBack = value; backButton.Visible = value == Status.Yes; }
        }

        public Status EnableBackButton
        {
            get { return enableBack; }
            set { enableBack = value; backButton.Enabled = value == Status.Yes; }
        }

        public Status ShowNextButton
        {
            get { return showNext; }
            set { showNext = value; nextButton.Visible = value == Status.Yes; }
        }

        public Status EnableNextButton
        {
            get { return enableNext; }
            set { enableNext = value; nextButton.Enabled = value == Status.Yes; }
        }

        public Status ShowFinishButton
        {
            get { return showFinish; }
            set { showFinish = value; finishButton.Visible = value == Status.Yes; }
        }
    }
}
