// Replaces the vendor input panel (namespaces C1.Win.C1InputPanel and C1.Win.C1InputPanel.Util) that part 003 calls:
// C1InputPanel is a Windows Forms FlowLayoutPanel and every InputComponent owns a real control placed in it (TextBox,
// ComboBox, NumericUpDown, DateTimePicker, CheckBox, RadioButton, Button, Label, LinkLabel, PictureBox), so what is
// typed there is what Text/Value/Checked read back and the control's events are raised with the component as sender.
// A component whose Break is not None ends its row. A control with an ErrorText is tinted and shows the error as its
// tooltip; otherwise its tooltip is ToolTipText. Written from part 003's callers only.
// (No type named Expression here: ecParser.cs imports this namespace together with Evaluant.Calculator.)
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace C1.Win.C1InputPanel
{
    public class C1InputPanel : FlowLayoutPanel, ISupportInitialize
    {
        private InputComponentCollection m_Items;
        internal readonly ToolTip m_ToolTip = new ToolTip();

        public C1InputPanel()
        {
            m_Items = new InputComponentCollection(Attach);
            AutoScroll = true;
            WrapContents = true;
        }

        public void BeginInit() { }
        public void EndInit() { }

        public InputComponentCollection Items { get { return m_Items; } }

        /// <summary>
        /// Any positive thickness gives a one-pixel single border and reads back as 1, so setting 3
        /// reads back as 1. The vendor panel keeps the number that was set.
        /// </summary>
        public int BorderThickness
        {
            get { return BorderStyle == BorderStyle.None ? 0 : 1; }
            set { BorderStyle = value > 0 ? BorderStyle.FixedSingle : BorderStyle.None; }
        }

        private void Attach(InputComponent item)
        {
            item.m_Panel = this;
            if (item.m_Control == null)
                return;
            Controls.Add(item.m_Control);
            SetFlowBreak(item.m_Control, item.Break != BreakType.None);
            item.ShowTip();
        }
    }

    public class InputComponentCollection : IEnumerable
    {
        private readonly List<InputComponent> m_List = new List<InputComponent>();
        private readonly Action<InputComponent> m_OnAdd;

        internal InputComponentCollection(Action<InputComponent> onAdd)
        {
            m_OnAdd = onAdd;
        }

        public InputComponent this[int index] { get { return m_List[index]; } }

        // The first component with that name (case ignored), or null.
        public InputComponent this[string name]
        {
            get { return m_List.Find(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        public int Count { get { return m_List.Count; } }

        public void Add(InputComponent item)
        {
            m_List.Add(item);
            m_OnAdd(item);
        }

        public IEnumerator GetEnumerator() { return m_List.GetEnumerator(); }
    }

    public class InputComponent : Component
    {
        internal Control m_Control;
        internal C1InputPanel m_Panel;
        private string m_Name = string.Empty;
        private string m_ErrorText = string.Empty;
        private string m_ToolTipText = string.Empty;
        private BreakType m_Break;

        public event EventHandler GotFocus;
        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event EventHandler TextChanged;

        internal InputComponent(Control control)
        {
            m_Control = control;
            if (control == null)
                return;
            control.Enter += (s, e) => GotFocus?.Invoke(this, e);
            control.Click += (s, e) => Click?.Invoke(this, e);
            control.DoubleClick += (s, e) => DoubleClick?.Invoke(this, e);
            control.TextChanged += (s, e) => TextChanged?.Invoke(this, e);
        }

        public InputComponent() : this(null) { }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value ?? string.Empty; }
        }

        private string m_Text = string.Empty;

        public virtual string Text
        {
            get { return m_Control == null ? m_Text : m_Control.Text; }
            set
            {
                if (m_Control == null)
                    m_Text = value ?? string.Empty;
                else
                    m_Control.Text = value ?? string.Empty;
            }
        }

        public bool Enabled
        {
            get { return m_Control == null || m_Control.Enabled; }
            set { if (m_Control != null) m_Control.Enabled = value; }
        }

        public string ErrorText
        {
            get { return m_ErrorText; }
            set
            {
                m_ErrorText = value ?? string.Empty;
                ShowTip();
            }
        }

        internal void ShowTip()
        {
            if (m_Panel == null || m_Control == null)
                return;
            if (m_ErrorText.Length > 0)
                m_Control.BackColor = Color.MistyRose;
            else
                m_Control.ResetBackColor();
            m_Panel.m_ToolTip.SetToolTip(m_Control, m_ErrorText.Length > 0 ? m_ErrorText : m_ToolTipText);
        }

        public int Height
        {
            get { return m_Control == null ? 0 : m_Control.Height; }
            set { if (m_Control != null) m_Control.Height = value; }
        }

        public int Width
        {
            get { return m_Control == null ? 0 : m_Control.Width; }
            set { if (m_Control != null) m_Control.Width = value; }
        }

        public object Tag { get; set; }

        public string ToolTipText
        {
            get { return m_ToolTipText; }
            set
            {
                m_ToolTipText = value ?? string.Empty;
                ShowTip();
            }
        }

        public BreakType Break
        {
            get { return m_Break; }
            set
            {
                m_Break = value;
                if (m_Panel != null && m_Control != null)
                    m_Panel.SetFlowBreak(m_Control, value != BreakType.None);
            }
        }

        public C1InputPanel InputPanel { get { return m_Panel; } }

        public Control Parent { get { return m_Panel; } }
    }

    public class InputComboBox : InputComponent
    {
        private readonly ComboBox m_Combo;
        private InputComponentCollection m_Items;

        public event EventHandler DropDown;

        public InputComboBox() : this(new ComboBox { DropDownStyle = ComboBoxStyle.DropDown, Width = 150 }) { }

        private InputComboBox(ComboBox combo) : base(combo)
        {
            m_Combo = combo;
            // Only the text an item has when it is added goes into the combo box's list. Later
            // changes to that item's Text, Tag or Enabled never reach the list.
            m_Items = new InputComponentCollection(item => m_Combo.Items.Add(item.Text));
            combo.DropDown += (s, e) => DropDown?.Invoke(this, e);
        }

        public object DataSource
        {
            get { return m_Combo.DataSource; }
            set { m_Combo.DataSource = value; }
        }

        public string DisplayMember
        {
            get { return m_Combo.DisplayMember; }
            set { m_Combo.DisplayMember = value; }
        }

        public string ValueMember
        {
            get { return m_Combo.ValueMember; }
            set { m_Combo.ValueMember = value; }
        }

        public InputComponentCollection Items { get { return m_Items; } }

        public int SelectedIndex
        {
            get { return m_Combo.SelectedIndex; }
            set { m_Combo.SelectedIndex = value; }
        }

        public object SelectedValue { get { return m_Combo.SelectedValue; } }
    }

    public class InputOption : InputComponent { }

    public class InputButton : InputComponent
    {
        public InputButton() : base(new Button { AutoSize = true, UseVisualStyleBackColor = true }) { }
    }

    public class InputTextBox : InputComponent
    {
        public InputTextBox() : base(new TextBox { Width = 150 }) { }

        public char PasswordChar
        {
            get { return ((TextBox)m_Control).PasswordChar; }
            set { ((TextBox)m_Control).PasswordChar = value; }
        }
    }

    public class InputRadioButton : InputComponent
    {
        public InputRadioButton() : base(new RadioButton { AutoSize = true }) { }

        public bool Checked
        {
            get { return ((RadioButton)m_Control).Checked; }
            set { ((RadioButton)m_Control).Checked = value; }
        }
    }

    public class InputNumericBox : InputComponent
    {
        private readonly NumericUpDown m_Box;

        public InputNumericBox() : this(new NumericUpDown { Minimum = -999999999m, Maximum = 999999999m, Width = 100 }) { }

        private InputNumericBox(NumericUpDown box) : base(box)
        {
            m_Box = box;
        }

        public decimal Maximum
        {
            get { return m_Box.Maximum; }
            set { m_Box.Maximum = value; }
        }

        public decimal Minimum
        {
            get { return m_Box.Minimum; }
            set { m_Box.Minimum = value; }
        }

        public decimal Value
        {
            get { return m_Box.Value; }
            set { m_Box.Value = Math.Max(m_Box.Minimum, Math.Min(m_Box.Maximum, value)); }
        }

        // Text that reads as a number sets the value; other text is only shown.
        public override string Text
        {
            get { return base.Text; }
            set
            {
                decimal d;
                if (decimal.TryParse(value, out d))
                    Value = d;
                else
                    base.Text = value;
            }
        }
    }

    public class InputLabel : InputComponent
    {
        public InputLabel() : base(new Label { AutoSize = true, TextAlign = ContentAlignment.MiddleLeft, Padding = new Padding(0, 4, 0, 0) }) { }
    }

    // Shows its text without tags; clicking it raises LinkClicked with the first href in the text (or the text itself).
    public class InputHtmlLabel : InputComponent
    {
        private string m_Html = string.Empty;

        public event LinkClickedEventHandler LinkClicked;

        public InputHtmlLabel() : base(new LinkLabel { AutoSize = true })
        {
            ((LinkLabel)m_Control).LinkClicked += (s, e) =>
            {
                Match m = Regex.Match(m_Html, "href\\s*=\\s*[\"']?([^\"'>\\s]+)", RegexOptions.IgnoreCase);
                LinkClicked?.Invoke(this, new LinkClickedEventArgs(m.Success ? m.Groups[1].Value : base.Text));
            };
        }

        public override string Text
        {
            get { return m_Html; }
            set
            {
                m_Html = value ?? string.Empty;
                // Tags are removed rather than rendered, so bold, colour and other markup the
                // vendor label would show are lost. Entities such as &amp; are shown as typed,
                // because only text between angle brackets is stripped.
                base.Text = Regex.Replace(m_Html, "<[^>]*>", string.Empty);
            }
        }
    }

    public class InputImage : InputComponent
    {
        public InputImage() : base(new PictureBox { SizeMode = PictureBoxSizeMode.Zoom }) { }
    }

    public class InputGroupHeader : InputComponent
    {
        public InputGroupHeader() : base(new Label { AutoSize = true })
        {
            m_Control.Font = new Font(m_Control.Font, FontStyle.Bold);
        }
    }

    // Text is the shown date; setting text that reads as a date sets the value.
    public class InputDatePicker : InputComponent
    {
        public InputDatePicker() : base(new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 110 }) { }

        public DateTime Value { get { return ((DateTimePicker)m_Control).Value; } }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                DateTime d;
                if (DateTime.TryParse(value, out d))
                    ((DateTimePicker)m_Control).Value = d;
            }
        }
    }

    public class InputCheckBox : InputComponent
    {
        public InputCheckBox() : base(new CheckBox { AutoSize = true }) { }

        public bool Checked
        {
            get { return ((CheckBox)m_Control).Checked; }
            set { ((CheckBox)m_Control).Checked = value; }
        }
    }

    public enum BreakType { None, Row, Column, Group }

    public class LinkClickedEventArgs : EventArgs
    {
        internal LinkClickedEventArgs(string href)
        {
            HRef = href;
        }

        public string HRef { get; private set; }
    }

    public delegate void LinkClickedEventHandler(object sender, LinkClickedEventArgs e);
}

namespace C1.Win.C1InputPanel.Util
{
    // The namespace is only imported by part 003.
    public static class NamespaceAnchor { }
}
