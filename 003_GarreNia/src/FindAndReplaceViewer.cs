/*
 * A single-instance WinForms dialog that finds, replaces and changes the case of cell text in
 * whichever C1TrueDBGrid it currently targets. The host hands it a grid array, a record viewer and
 * a link key. Each grid's Enter event goes through SetCurrentActiveGrid, which makes that grid the
 * target, forces cell highlighting and enables or disables the replace controls. Find Next and
 * Replace All drive FindNextRecord, which moves the grid cursor. Each replacement goes through
 * ReplaceCurrentCellValue, which writes the cell and then runs the grid's row validation,
 * audit-trail and lookup hooks. On closing, saved marquee styles are restored, Enter handlers are
 * detached and both combo histories are stored in GlobalVariable, which Load reads back.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using C1.Win.C1TrueDBGrid;
using System.Linq;

namespace GarreNia
{
	public class FindAndReplaceViewer : Form
	{
		/// <summary>
		/// Grids whose Enter event this form listens to; the same array is passed to
		/// ecRowErrorValidating after each write.
		/// </summary>
		C1TrueDBGrid[] m_c1Arr = null;
		/// <summary>
		/// Target of every find, replace and case operation; it is assigned only inside
		/// SetCurrentActiveGrid.
		/// </summary>
		C1TrueDBGrid m_ActiveGrid;
		IRecordViewer m_IRecordViewer;
		/// <summary>
		/// Created anew whenever a record viewer is set, and passed to the table-constraint check
		/// before each replacement.
		/// </summary>
		ecParser ecParser1;
		/// <summary>
		/// Compared with GlobalVariable.DBLinkKey by ValidateActiveGrid to block edits when another
		/// link is active.
		/// </summary>
		string m_DBLinkKey = "";
		private Button buttonReplace;
		private Button buttonFindNext;
		private Label label1;
		private Label label2;
		private Label label3;
		private ComboBox comboBoxFindWhat;
		private ComboBox comboBoxReplaceWith;
		private CheckBox checkBoxMatchCase;
		private CheckBox checkBoxMatchWholeWord;
		private RadioButton radioButtonRight;
		private RadioButton radioButtonDown;
		private CheckBox checkBoxGotoNextSearch;
		private Button buttonReplaceAll;
		/// <summary>
		/// Result of the last FindNextRecord call; button1_Click reads it after the call to decide
		/// whether to report the end of file.
		/// </summary>
		bool isFound = false;
		private TabControl tabControl1;
		private TabPage tabPage1;
		private TabPage tabPage2;
		private RadioButton radioButtonToSentenceCase;
		private RadioButton radioButtonToTitleCase;
		private RadioButton radioButtonToLowerCase;
		private RadioButton radioButtonToUpperCase;
		private CheckBox checkBoxGotoNextCase;
		private RadioButton radioButtonCaseDown;
		private RadioButton radioButtonCaseRight;
		private Button buttonReplaceAllCases;
		private Button buttonReplaceCase;
		private Button button3;
		private GroupBox groupBox1;
		private GroupBox groupBox2;
		private C1.Win.C1Themes.C1ThemeController c1ThemeController1;
		private GroupBox groupBox3;
		private GroupBox groupBox4;
		private Label label5;
		private TextBox textBoxSuffix;
		private Label label4;
		private TextBox textBoxPrefix;
		private RadioButton radioButtonNone;
		private CheckBox checkBoxFindFromTop;
		private CheckBox checkBoxChangeCaseFromTheTop;
		private CheckBox checkBoxEnableReplaceButton;
		private CheckBox checkBoxQuickSearch;
		private TabPage tabPage3;
		private Label label6;
		private TextBox textBoxFindColName;
		private CheckBox checkBoxMatchWholeName;
		private CheckBox checkBoxEndableWildCard;
		private Button button1;
		private System.ComponentModel.IContainer components = null;

		public FindAndReplaceViewer()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shared instance handed out by Instance.
		/// </summary>
		static FindAndReplaceViewer aForm = null;

		/// <summary>
		/// A new form is built only when none exists or the previous one was closed and disposed,
		/// so a reopened form starts fresh and reloads its history in Load. An existing minimized
		/// form is restored before it is returned.
		/// </summary>
		public static FindAndReplaceViewer Instance()
		{
			if (aForm == null || aForm.IsDisposed)
			{
				aForm = new FindAndReplaceViewer();
				aForm.StartPosition = FormStartPosition.CenterScreen;
			}
			if (aForm.WindowState == FormWindowState.Minimized)
				aForm.WindowState = FormWindowState.Normal;
			return aForm;
		}
		/// <summary>
		/// Closing fires FormClosing, which restores grid styles and saves the combo histories.
		/// </summary>
		public static void CloseThis()
		{
			if (aForm != null)
				aForm.Close();
		}

		public void SelectChangeCasePage()
		{
			tabControl1.SelectTab(tabPage2);
		}

		/// <summary>
		/// Setter only. Each assignment also replaces the parser used for constraint checks.
		/// </summary>
		public IRecordViewer SetIRecoverViewer
		{
			set
			{
				m_IRecordViewer = value;
				ecParser1 = new ecParser();
			}
		}
		/// <summary>
		/// The Enter handlers of the grids set before are removed, so each grid has one.
		/// </summary>
		public C1TrueDBGrid[] SetC1Array
		{
			set
			{
				if (m_c1Arr != null)
					foreach (C1TrueDBGrid grid in m_c1Arr) grid.Enter -= new EventHandler(grid_Enter);
				m_c1Arr = value;
				for (int i = 0; i < m_c1Arr.Length; i++)
					m_c1Arr[i].Enter += new EventHandler(grid_Enter);
			}
		}
		/// <summary>
		/// Routes a focused grid to SetCurrentActiveGrid, so the dialog follows whichever grid the
		/// user last entered.
		/// </summary>
		void grid_Enter(object sender, EventArgs e)
		{
			SetCurrentActiveGrid((C1TrueDBGrid)sender);
		}

		/// <summary>
		/// The first time a grid gains focus, its MarqueeStyle is saved in the grid's tag before
		/// HighlightCell is forced. RestoreGridMarquee reads this saved value back when the form
		/// closes.
		/// </summary>
		void SetCurrentActiveGrid(C1TrueDBGrid grid)
		{
			m_ActiveGrid = grid;
			label1.Text = "Current grid: " + m_ActiveGrid.Name;
			if (!ecExtender.ecHasControlTagHashTableContains(m_ActiveGrid, "CellMarquee"))
				ecExtender.ecSetHashTableValueToControlTag(m_ActiveGrid, "CellMarquee", m_ActiveGrid.MarqueeStyle);
			m_ActiveGrid.MarqueeStyle = MarqueeEnum.HighlightCell;
			// Grids with AllowUpdate off get every replace control disabled and the enable box
			// unchecked; an updatable grid turns the replace box and the enable box back on.
			if (!m_ActiveGrid.AllowUpdate)
			{
				this.buttonReplace.Enabled = false;
				this.buttonReplaceAll.Enabled = false;
				this.buttonReplaceCase.Enabled = false;
				this.buttonReplaceAllCases.Enabled = false;
				label1.Text += " AllowUpdate=False";
				this.checkBoxEnableReplaceButton.Enabled = false;
				this.checkBoxEnableReplaceButton.Checked = false;
				this.comboBoxReplaceWith.Enabled = false;
			}
			else
			{
				// On updatable grids the text-replace buttons follow the enable box, while the
				// case buttons are enabled outright.
				this.buttonReplace.Enabled = this.checkBoxEnableReplaceButton.Checked;
				this.buttonReplaceAll.Enabled = this.checkBoxEnableReplaceButton.Checked;
				this.buttonReplaceCase.Enabled = true;
				this.buttonReplaceAllCases.Enabled = true;
				this.checkBoxEnableReplaceButton.Enabled = true;
				this.comboBoxReplaceWith.Enabled = true;
			}
		}

		/// <summary>
		/// Lets the host pick the target grid without waiting for a focus event.
		/// </summary>
		public C1TrueDBGrid SetActiveGrid
		{
			set
			{
				SetCurrentActiveGrid(value);
			}
		}

		/// <summary>
		/// Setting the key also puts it in the window title.
		/// </summary>
		public string DBLinkKey
		{
			get { return m_DBLinkKey; }
			set
			{
				this.Text = "Find and Replace - " + value;
				m_DBLinkKey = value;
			}
		}
		/// <summary>
		/// Applies the theme and fills both combos with the history saved at the last close. Any
		/// exception is swallowed so the form still opens.
		/// </summary>
		private void FindAndReplace_Load(object sender, EventArgs e)
		{
			try
			{
				ecFunction.ApplyTheme(this, c1ThemeController1);
				if (GlobalVariable.FindWhatItem != null)
					comboBoxFindWhat.Items.AddRange(GlobalVariable.FindWhatItem.ToArray());
				if (GlobalVariable.ReplaceWithItem != null)
					comboBoxReplaceWith.Items.AddRange(GlobalVariable.ReplaceWithItem.ToArray());
			}
			catch { }
		}

		private void checkBoxAutoClose_CheckedChanged(object sender, EventArgs e)
		{

		}

		private void radioButtonCell_CheckedChanged(object sender, EventArgs e)
		{

		}

		private void checkedListBox1_SelectedIndexChanged(object sender, EventArgs e)
		{

		}
		private void checkBox1_CheckedChanged(object sender, EventArgs e)
		{

		}
		/// <summary>
		/// Find Next button. It reports the end of file when FindNextRecord finds nothing, and asks
		/// for search text when the box is empty.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			if (comboBoxFindWhat.Text.Length > 0)
			{
				FindNextRecord(comboBoxFindWhat.Text);
				if (!isFound)
					ecFunction.MessageBoxOnTop("End of file reached.", System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
			else
				ecFunction.MessageBoxOnTop("Please fill up Find What text box", System.Reflection.MethodBase.GetCurrentMethod().Name);
		}
		/// <summary>
		/// Returns whether a match was found and stores the result in isFound. The search is
		/// delegated to grid extension methods, which choose exact or partial matching by the
		/// whole-word box. Example in Down mode with the cursor on row 4: next is 1, so the search
		/// starts at row 5. With Start from the Top ticked, MoveFirst puts the cursor on row 0 and
		/// next is 0, so row 0 itself is searched.
		/// </summary>
		bool FindNextRecord(string strToSearch)
		{
			isFound = false;
			string ColName = m_ActiveGrid.ecGetCurrentColumnFieldName();
			// The search starts after the current cell, or on it when started from the top.
			int next = 1;
			if (checkBoxFindFromTop.Checked)
			{
				next = 0;
				m_ActiveGrid.MoveFirst();
				if (radioButtonRight.Checked)
					m_ActiveGrid.ecGotoFirstVisibleColumn();
			}
			if (checkBoxMatchWholeWord.Checked)
			{
				// "Down" searches only the current column, starting at the row below the current
				// one. The other branch starts one column to the right, on the current row. From
				// the top, both start on the first row and column themselves.
				if (radioButtonDown.Checked)
					isFound = m_ActiveGrid.ecSearchRowExactMatch(ColName, strToSearch,
					checkBoxMatchCase.Checked, m_ActiveGrid.Row + next);
				else
					isFound = m_ActiveGrid.ecSearchRowExactMatch(m_ActiveGrid.ecGetCurrentColumnIndex() + next,
						strToSearch, checkBoxMatchCase.Checked, m_ActiveGrid.Row);
			}
			else
			{
				if (radioButtonDown.Checked)
					isFound = m_ActiveGrid.ecSearchLikeWord(ColName, strToSearch,
					checkBoxMatchCase.Checked, m_ActiveGrid.Row + next);
				else
					isFound = m_ActiveGrid.ecSearchLikeWord(m_ActiveGrid.ecGetCurrentColumnIndex() + next, strToSearch, checkBoxMatchCase.Checked, m_ActiveGrid.Row);
			}
			// Focus goes back to the grid only on a match.
			if (isFound)
				m_ActiveGrid.ecSetFocus();
			// Clearing the box after the first search makes each later call continue past the
			// current position. The box's CheckedChanged handler does nothing when the box is
			// unchecked.
			checkBoxFindFromTop.Checked = false;
			return isFound;
		}
		private void checkBoxAutoClose_CheckedChanged_1(object sender, EventArgs e)
		{

		}

		private void label4_Click(object sender, EventArgs e)
		{

		}

		private void radioButtonCell_CheckedChanged_1(object sender, EventArgs e)
		{

		}

		private void radioButton1_CheckedChanged(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Single replace. It needs the link key to match, search text, and a cursor that is not at
		/// EOF. A locked column is refused unless GlobalVariable.ConstraintOverruled is set. After
		/// the write it optionally moves on to the next match.
		/// </summary>
		private void buttonReplace_Click(object sender, EventArgs e)
		{
			if (!ValidateActiveGrid())
				return;

			if (comboBoxFindWhat.Text.Length > 0 && !m_ActiveGrid.ecIsEof())
			{
				if (m_ActiveGrid.ecIsCurrentColumnLocked() && !GlobalVariable.ConstraintOverruled)
					ecFunction.MessageBoxOnTop("Current column is locked.", System.Reflection.MethodBase.GetCurrentMethod().Name);
				else
				{
					int numberOfRecordReplaced = 0;
					ReplaceCurrentCellValue(out numberOfRecordReplaced);
					if (checkBoxGotoNextSearch.Checked)
						FindNextRecord(comboBoxFindWhat.Text);
				}
			}
		}

		/// <summary>
		/// Touches only the cursor's cell in the current column. The out value is -1 when
		/// ecIsTableContraintsViolated reports a violation (nothing is written), 0 when the cell
		/// does not match, and 1 when it was rewritten.
		/// </summary>
		void ReplaceCurrentCellValue(out int numberOfRecordReplaced)
		{
			numberOfRecordReplaced = 0;
			string ColName = m_ActiveGrid.ecGetCurrentColumnFieldName();
			if (m_ActiveGrid.ecIsTableContraintsViolated(ecParser1))
			{
				numberOfRecordReplaced = -1;
				return;
			}
			if (checkBoxMatchWholeWord.Checked)
			{
				// Whole-word mode compares the trimmed cell text to the find text, ignoring case
				// unless Match case is ticked. The whole cell is then overwritten, not just the
				// matched part.
				if (m_ActiveGrid[m_ActiveGrid.Row, ColName].ToString().Trim() == comboBoxFindWhat.Text
					|| (!checkBoxMatchCase.Checked && m_ActiveGrid[m_ActiveGrid.Row, ColName].ToString().ToLower().Trim() == comboBoxFindWhat.Text.ToLower()))
				{
					// Padding is lost too: with Match case off, a cell " Foo " searched for "foo"
					// becomes exactly the replacement text.
					m_ActiveGrid[m_ActiveGrid.Row, ColName] = comboBoxReplaceWith.Text;
					numberOfRecordReplaced = 1;
				}
			}
			else
			{
				// string.Replace rewrites every occurrence in the cell. For example, "abab" with
				// "ab" replaced by "x" becomes "xx", yet it still counts as one replacement.
				if (checkBoxMatchCase.Checked)
				{
					if (m_ActiveGrid[m_ActiveGrid.Row, ColName].ToString().IndexOf(comboBoxFindWhat.Text) >= 0)
					{
						m_ActiveGrid[m_ActiveGrid.Row, ColName] = m_ActiveGrid[m_ActiveGrid.Row, ColName].ToString().Replace(comboBoxFindWhat.Text, comboBoxReplaceWith.Text);
						numberOfRecordReplaced = 1;
					}
				}
				else
				{
					// Both sides are lowered only for the test. The rewrite itself is done by
					// ecReplaceCaseInsensitive.
					if (m_ActiveGrid[m_ActiveGrid.Row, ColName].ToString().ToLower().IndexOf(comboBoxFindWhat.Text.ToLower()) >= 0)
					{
						m_ActiveGrid[m_ActiveGrid.Row, ColName] = m_ActiveGrid[m_ActiveGrid.Row, ColName].ToString().ecReplaceCaseInsensitive(comboBoxFindWhat.Text, comboBoxReplaceWith.Text);
						numberOfRecordReplaced = 1;
					}
				}
			}
			// The hasChanges flag is set in the grid tag before the validation, audit-trail and
			// lookup hooks run for the edited row and column.
			if (numberOfRecordReplaced == 1)
			{
				ecExtender.ecSetHashTableValueToControlTag(m_ActiveGrid, "hasChanges", true);
				m_ActiveGrid.ecRowErrorValidating(m_IRecordViewer, m_c1Arr);
				m_ActiveGrid.ecSetAuditTrailColumnValues(m_ActiveGrid.Row);
				m_ActiveGrid.LookupViewerValidating(ColName);
			}
		}
		private void label5_Click(object sender, EventArgs e)
		{

		}

		private void checkBoxGotoNextRow_CheckedChanged(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Replace All button. Unlike single replace, it does not check EOF before starting.
		/// </summary>
		private void button1_Click_1(object sender, EventArgs e)
		{
			if (ValidateActiveGrid())
				if (comboBoxFindWhat.Text.Length > 0)
					ReplaceAllCellValue();
		}
		/// <summary>
		/// Counts rewritten cells, not occurrences within a cell, so three matching cells with two
		/// hits each report 3. Locked columns are skipped without a message, whatever
		/// GlobalVariable.ConstraintOverruled says. A -1 from a constraint violation ends the run:
		/// before the loop it returns with no summary, inside the loop it breaks and still shows
		/// the count so far.
		/// </summary>
		void ReplaceAllCellValue()
		{
			int numberOfOccurence = 0;
			int numberOfRecordReplaced = 0;
			// The cell under the cursor is handled first because FindNextRecord starts past the
			// current position, unless started from the top, and would skip it.
			if (!m_ActiveGrid.ecIsCurrentColumnLocked())
			{
				ReplaceCurrentCellValue(out numberOfRecordReplaced);
				if (numberOfRecordReplaced == -1)
					return;
				numberOfOccurence += numberOfRecordReplaced;
			}
			// The loop ends when FindNextRecord returns false, which also leaves isFound false.
			while (FindNextRecord(comboBoxFindWhat.Text))
			{
				if (!m_ActiveGrid.ecIsCurrentColumnLocked())
				{
					ReplaceCurrentCellValue(out numberOfRecordReplaced);
					if (numberOfRecordReplaced == -1)
						break;
					numberOfOccurence += numberOfRecordReplaced;
				}
			}

			ecFunction.MessageBoxOnTop("Total number of occurrences replaced: " + numberOfOccurence.ToString() + "\r\nEnd of file reached.", System.Reflection.MethodBase.GetCurrentMethod().Name);
		}

		/// <summary>
		/// Adds typed text to the combo's history list when focus leaves.
		/// </summary>
		private void comboBoxFindWhat_Leave(object sender, EventArgs e)
		{
			comboBoxFindWhat.ecAddNewItemEntered();
		}

		/// <summary>
		/// Choosing a history entry turns on the enable box, which through its handler enables
		/// Replace and Replace All.
		/// </summary>
		private void comboBoxReplaceWith_SelectedIndexChanged(object sender, EventArgs e)
		{
			checkBoxEnableReplaceButton.Checked = true;
		}

		private void comboBoxReplaceWith_Leave(object sender, EventArgs e)
		{
			comboBoxReplaceWith.ecAddNewItemEntered();
		}

		private void label2_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Quick search reruns a partial-match search of the current column from row 0 each time
		/// the selection changes.
		/// </summary>
		private void comboBoxFindWhat_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (checkBoxQuickSearch.Checked)
				if (comboBoxFindWhat.Text.Length > 0)
					m_ActiveGrid.ecSearchLikeWord(m_ActiveGrid.ecGetCurrentColumnFieldName(),
						comboBoxFindWhat.Text, checkBoxMatchCase.Checked, 0);
		}

		private void label3_Click(object sender, EventArgs e)
		{

		}

		private void radioButton1_CheckedChanged_1(object sender, EventArgs e)
		{

		}

		private void radioButton4_CheckedChanged(object sender, EventArgs e)
		{

		}

		private void radioButton3_CheckedChanged(object sender, EventArgs e)
		{

		}

		private void radioButton5_CheckedChanged(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Next button on the case tab moves the cursor without changing any cell.
		/// </summary>
		private void button3_Click(object sender, EventArgs e)
		{
			MoveToNextCase();
			m_ActiveGrid.ecSetFocus();
		}
		/// <summary>
		/// Single case change. It follows the same gate as the text replace, except that a locked
		/// column is always refused.
		/// </summary>
		private void button2_Click(object sender, EventArgs e)
		{
			if (!ValidateActiveGrid())
				return;
			if (!m_ActiveGrid.ecIsEof())
			{
				if (m_ActiveGrid.ecIsCurrentColumnLocked())
					ecFunction.MessageBoxOnTop("Current column is locked.", System.Reflection.MethodBase.GetCurrentMethod().Name);
				else
				{
					ReplaceCase();
					if (checkBoxGotoNextCase.Checked)
						MoveToNextCase();
					m_ActiveGrid.ecSetFocus();
					checkBoxChangeCaseFromTheTop.Checked = false;
				}
			}
		}
		/// <summary>
		/// Down mode moves one row. Right mode steps one column and wraps to column 0 of the next
		/// row. With 5 columns, Col 4 leads to MoveNext and Col 0, while Col 2 leads to Col 3. The
		/// designer starts the Right radio button disabled.
		/// </summary>
		void MoveToNextCase()
		{
			if (radioButtonCaseDown.Checked)
				m_ActiveGrid.MoveNext();
			else if (radioButtonCaseRight.Checked)
			{
				if (m_ActiveGrid.Col == m_ActiveGrid.Columns.Count - 1)
				{
					m_ActiveGrid.MoveNext();
					m_ActiveGrid.Col = 0;
				}
				else
					m_ActiveGrid.Col = m_ActiveGrid.Col + 1;
			}
			checkBoxChangeCaseFromTheTop.Checked = false;
		}
		/// <summary>
		/// Builds prefix + transformed text + suffix. It returns without writing when None is
		/// chosen and both boxes are empty. With None and an affix, only the affix is added.
		/// Example: "abc" in upper-case mode with prefix "[" and suffix "]" becomes "[ABC]". Unlike
		/// ReplaceCurrentCellValue, it neither checks table constraints nor sets hasChanges. Any
		/// exception is swallowed.
		/// </summary>
		void ReplaceCase()
		{
			if (radioButtonNone.Checked && (textBoxPrefix.Text.Length == 0) && (textBoxSuffix.Text.Length == 0))
				return;
			try
			{
				string ColName = m_ActiveGrid.ecGetCurrentColumnFieldName();
				if (radioButtonToSentenceCase.Checked)
				{
					m_ActiveGrid[m_ActiveGrid.Row, ColName] = textBoxPrefix.Text + m_ActiveGrid[m_ActiveGrid.Row, ColName].ToString().ecToSentenceCase() + textBoxSuffix.Text;
				}
				else if (radioButtonToTitleCase.Checked)
				{
					m_ActiveGrid[m_ActiveGrid.Row, ColName] = textBoxPrefix.Text + m_ActiveGrid[m_ActiveGrid.Row, ColName].ToString().ecToTitleCase() + textBoxSuffix.Text;
				}
				else if (radioButtonToLowerCase.Checked)
				{
					m_ActiveGrid[m_ActiveGrid.Row, ColName] = textBoxPrefix.Text + m_ActiveGrid[m_ActiveGrid.Row, ColName].ToString().ToLower() + textBoxSuffix.Text;
				}
				else if (radioButtonToUpperCase.Checked)
				{
					m_ActiveGrid[m_ActiveGrid.Row, ColName] = textBoxPrefix.Text + m_ActiveGrid[m_ActiveGrid.Row, ColName].ToString().ToUpper() + textBoxSuffix.Text;
				}
				else
					m_ActiveGrid[m_ActiveGrid.Row, ColName] = textBoxPrefix.Text + m_ActiveGrid[m_ActiveGrid.Row, ColName].ToString() + textBoxSuffix.Text;
				m_ActiveGrid.ecRowErrorValidating(m_IRecordViewer, m_c1Arr);
				m_ActiveGrid.LookupViewerValidating(ColName);
				m_ActiveGrid.ecSetAuditTrailColumnValues(m_ActiveGrid.Row);
			}
			catch
			{
			}
		}

		private void tabPage2_Click(object sender, EventArgs e)
		{

		}

		private void radioButtonCaseRight_CheckedChanged(object sender, EventArgs e)
		{

		}

		private void groupBox1_Enter(object sender, EventArgs e)
		{

		}

		private void checkBox1_CheckedChanged_1(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Replace All on the case tab. It works on the current column from the cursor row downward
		/// and leaves the cursor on the last row. Example with RowCount 3 and the cursor on row 1:
		/// row 1 is changed, MoveNext goes to row 2, the loop stops, and row 2 is changed after the
		/// loop.
		/// </summary>
		private void button1_Click_2(object sender, EventArgs e)
		{
			if (!ValidateActiveGrid())
				return;
			if (!m_ActiveGrid.ecIsEof())
			{
				if (m_ActiveGrid.ecIsCurrentColumnLocked())
					ecFunction.MessageBoxOnTop("Current column is locked.", System.Reflection.MethodBase.GetCurrentMethod().Name);
				else
				{
					// MoveNext stays on the last row, so the loop stops there and the last row is
					// changed after it.
					while (m_ActiveGrid.Row < m_ActiveGrid.RowCount - 1)
					{
						ReplaceCase();
						m_ActiveGrid.MoveNext();
					}
					ReplaceCase();
				}
			}
		}

		private void label1_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Puts back each grid's saved marquee style and detaches the Enter handler. Grids never
		/// entered have no saved value and keep their style. The tag entry stays, so a later form
		/// reuses the style saved at first entry.
		/// </summary>
		void RestoreGridMarquee()
		{
			if (m_c1Arr != null)
			{
				for (int i = 0; i < m_c1Arr.Length; i++)
				{
					if (ecExtender.ecHasControlTagHashTableContains(m_c1Arr[i], "CellMarquee"))
						m_c1Arr[i].MarqueeStyle = ecExtender.ecGetHashTableValueFromControlTag<MarqueeEnum>(m_c1Arr[i], "CellMarquee");
					m_c1Arr[i].Enter -= new EventHandler(grid_Enter);
				}
			}
		}

		/// <summary>
		/// Saves both combo lists to GlobalVariable so the next form's Load can restore them.
		/// </summary>
		private void FindAndReplaceViewer_FormClosing(object sender, FormClosingEventArgs e)
		{
			RestoreGridMarquee();
			GlobalVariable.FindWhatItem = comboBoxFindWhat.ecGetItemsToStringArray();
			GlobalVariable.ReplaceWithItem = comboBoxReplaceWith.ecGetItemsToStringArray();
		}

		private void tabPage1_Click(object sender, EventArgs e)
		{

		}

		private void groupBox3_Enter(object sender, EventArgs e)
		{

		}

		private void FindAndReplaceViewer_Enter(object sender, EventArgs e)
		{

		}

		private void FindAndReplaceViewer_Activated(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Shows a message and returns false when the form's link key differs from the global one.
		/// </summary>
		bool ValidateActiveGrid()
		{
			if (m_DBLinkKey != GlobalVariable.DBLinkKey)
			{
				MessageBox.Show("This form is associated to " + m_DBLinkKey + " and is not currently active. Click Find and Replace icon to re-open.");
				return false;
			}
			else
				return true;
		}

		/// <summary>
		/// Ticking the box moves the cursor to the first row at once, and also to the first visible
		/// column in All columns mode.
		/// </summary>
		private void checkBoxFindFromTop_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxFindFromTop.Checked)
			{
				m_ActiveGrid.MoveFirst();
				if (radioButtonRight.Checked)
					m_ActiveGrid.ecGotoFirstVisibleColumn();
				m_ActiveGrid.ecSetFocus();
			}
		}

		/// <summary>
		/// Ticking this box moves the cursor to the first row straight away.
		/// </summary>
		private void checkBoxChangeCaseFromTheTop_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxChangeCaseFromTheTop.Checked)
			{
				m_ActiveGrid.MoveFirst();
				m_ActiveGrid.ecSetFocus();
			}


		}

		/// <summary>
		/// Empty replace text unticks the enable box, and its handler then disables Replace and
		/// Replace All.
		/// </summary>
		private void comboBoxReplaceWith_TextChanged(object sender, EventArgs e)
		{
			if (comboBoxReplaceWith.Text.Length > 0)
			{
				checkBoxEnableReplaceButton.Checked = true;
			}
			else
			{
				checkBoxEnableReplaceButton.Checked = false;
			}
		}

		private void checkBoxEnableReplaceButton_CheckedChanged(object sender, EventArgs e)
		{
			this.buttonReplace.Enabled = checkBoxEnableReplaceButton.Checked;
			this.buttonReplaceAll.Enabled = checkBoxEnableReplaceButton.Checked;

		}

		/// <summary>
		/// Same quick search as on selection, rerun on every text change.
		/// </summary>
		private void comboBoxFindWhat_TextChanged(object sender, EventArgs e)
		{
			if (checkBoxQuickSearch.Checked)
				if (comboBoxFindWhat.Text.Length > 0)
					m_ActiveGrid.ecSearchLikeWord(m_ActiveGrid.ecGetCurrentColumnFieldName(),
						comboBoxFindWhat.Text, checkBoxMatchCase.Checked, 0);
		}

		/// <summary>
		/// Searches column names from index 0 as the user types, then gives focus back to this
		/// form.
		/// </summary>
		private void textBoxFindColName_TextChanged(object sender, EventArgs e)
		{
			if (textBoxFindColName.Text.Length > 0)
				m_ActiveGrid.ecFindColumnName(textBoxFindColName.Text, checkBoxEndableWildCard.Checked, checkBoxMatchWholeName.Checked, 0);
			this.Select();
		}

		/// <summary>
		/// Next continues the column-name search from the column after the current one.
		/// </summary>
		private void button1_Click_3(object sender, EventArgs e)
		{
			if (textBoxFindColName.Text.Length > 0)
				m_ActiveGrid.ecFindColumnName(textBoxFindColName.Text, checkBoxEndableWildCard.Checked, checkBoxMatchWholeName.Checked, m_ActiveGrid.Col + 1);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Initial states set here matter to the logic: Replace and Replace All start disabled,
		/// Start from the Top and both go-to-next boxes start ticked, All columns is the default
		/// search direction, and Current column only is the default case direction.
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonReplace = new System.Windows.Forms.Button();
			this.buttonFindNext = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.comboBoxFindWhat = new System.Windows.Forms.ComboBox();
			this.comboBoxReplaceWith = new System.Windows.Forms.ComboBox();
			this.checkBoxMatchCase = new System.Windows.Forms.CheckBox();
			this.checkBoxMatchWholeWord = new System.Windows.Forms.CheckBox();
			this.radioButtonRight = new System.Windows.Forms.RadioButton();
			this.radioButtonDown = new System.Windows.Forms.RadioButton();
			this.checkBoxGotoNextSearch = new System.Windows.Forms.CheckBox();
			this.buttonReplaceAll = new System.Windows.Forms.Button();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.checkBoxQuickSearch = new System.Windows.Forms.CheckBox();
			this.checkBoxEnableReplaceButton = new System.Windows.Forms.CheckBox();
			this.checkBoxFindFromTop = new System.Windows.Forms.CheckBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.checkBoxMatchWholeName = new System.Windows.Forms.CheckBox();
			this.label6 = new System.Windows.Forms.Label();
			this.textBoxFindColName = new System.Windows.Forms.TextBox();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.checkBoxChangeCaseFromTheTop = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label5 = new System.Windows.Forms.Label();
			this.textBoxSuffix = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textBoxPrefix = new System.Windows.Forms.TextBox();
			this.radioButtonNone = new System.Windows.Forms.RadioButton();
			this.radioButtonToSentenceCase = new System.Windows.Forms.RadioButton();
			this.radioButtonToUpperCase = new System.Windows.Forms.RadioButton();
			this.radioButtonToLowerCase = new System.Windows.Forms.RadioButton();
			this.radioButtonToTitleCase = new System.Windows.Forms.RadioButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radioButtonCaseRight = new System.Windows.Forms.RadioButton();
			this.radioButtonCaseDown = new System.Windows.Forms.RadioButton();
			this.button3 = new System.Windows.Forms.Button();
			this.checkBoxGotoNextCase = new System.Windows.Forms.CheckBox();
			this.buttonReplaceAllCases = new System.Windows.Forms.Button();
			this.buttonReplaceCase = new System.Windows.Forms.Button();
			this.c1ThemeController1 = new C1.Win.C1Themes.C1ThemeController();
			this.checkBoxEndableWildCard = new System.Windows.Forms.CheckBox();
			this.button1 = new System.Windows.Forms.Button();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1ThemeController1)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonReplace
			// 
			this.buttonReplace.Enabled = false;
			this.buttonReplace.Location = new System.Drawing.Point(106, 232);
			this.buttonReplace.Name = "buttonReplace";
			this.buttonReplace.Size = new System.Drawing.Size(75, 23);
			this.buttonReplace.TabIndex = 11;
			this.buttonReplace.Text = "Replace";
			this.buttonReplace.UseVisualStyleBackColor = true;
			this.buttonReplace.Click += new System.EventHandler(this.buttonReplace_Click);
			// 
			// buttonFindNext
			// 
			this.buttonFindNext.Location = new System.Drawing.Point(8, 232);
			this.buttonFindNext.Name = "buttonFindNext";
			this.buttonFindNext.Size = new System.Drawing.Size(75, 23);
			this.buttonFindNext.TabIndex = 10;
			this.buttonFindNext.Text = "Find Next";
			this.buttonFindNext.UseVisualStyleBackColor = true;
			this.buttonFindNext.Click += new System.EventHandler(this.button1_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(1, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(77, 13);
			this.label1.TabIndex = 7;
			this.label1.Text = "Current grid:";
			this.label1.Click += new System.EventHandler(this.label1_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 3);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(56, 13);
			this.label2.TabIndex = 13;
			this.label2.Text = "Find what:";
			this.label2.Click += new System.EventHandler(this.label2_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 47);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(72, 13);
			this.label3.TabIndex = 14;
			this.label3.Text = "Replace with:";
			this.label3.Click += new System.EventHandler(this.label3_Click);
			// 
			// comboBoxFindWhat
			// 
			this.comboBoxFindWhat.FormattingEnabled = true;
			this.comboBoxFindWhat.Location = new System.Drawing.Point(9, 19);
			this.comboBoxFindWhat.Name = "comboBoxFindWhat";
			this.comboBoxFindWhat.Size = new System.Drawing.Size(291, 21);
			this.comboBoxFindWhat.TabIndex = 15;
			this.comboBoxFindWhat.SelectedIndexChanged += new System.EventHandler(this.comboBoxFindWhat_SelectedIndexChanged);
			this.comboBoxFindWhat.TextChanged += new System.EventHandler(this.comboBoxFindWhat_TextChanged);
			this.comboBoxFindWhat.Leave += new System.EventHandler(this.comboBoxFindWhat_Leave);
			// 
			// comboBoxReplaceWith
			// 
			this.comboBoxReplaceWith.FormattingEnabled = true;
			this.comboBoxReplaceWith.Location = new System.Drawing.Point(9, 67);
			this.comboBoxReplaceWith.Name = "comboBoxReplaceWith";
			this.comboBoxReplaceWith.Size = new System.Drawing.Size(291, 21);
			this.comboBoxReplaceWith.TabIndex = 16;
			this.comboBoxReplaceWith.SelectedIndexChanged += new System.EventHandler(this.comboBoxReplaceWith_SelectedIndexChanged);
			this.comboBoxReplaceWith.TextChanged += new System.EventHandler(this.comboBoxReplaceWith_TextChanged);
			this.comboBoxReplaceWith.Leave += new System.EventHandler(this.comboBoxReplaceWith_Leave);
			// 
			// checkBoxMatchCase
			// 
			this.checkBoxMatchCase.AutoSize = true;
			this.checkBoxMatchCase.Location = new System.Drawing.Point(18, 19);
			this.checkBoxMatchCase.Name = "checkBoxMatchCase";
			this.checkBoxMatchCase.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.checkBoxMatchCase.Size = new System.Drawing.Size(82, 17);
			this.checkBoxMatchCase.TabIndex = 17;
			this.checkBoxMatchCase.Text = "Match case";
			this.checkBoxMatchCase.UseVisualStyleBackColor = true;
			this.checkBoxMatchCase.CheckedChanged += new System.EventHandler(this.checkBoxAutoClose_CheckedChanged_1);
			// 
			// checkBoxMatchWholeWord
			// 
			this.checkBoxMatchWholeWord.AutoSize = true;
			this.checkBoxMatchWholeWord.Location = new System.Drawing.Point(156, 19);
			this.checkBoxMatchWholeWord.Name = "checkBoxMatchWholeWord";
			this.checkBoxMatchWholeWord.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.checkBoxMatchWholeWord.Size = new System.Drawing.Size(113, 17);
			this.checkBoxMatchWholeWord.TabIndex = 18;
			this.checkBoxMatchWholeWord.Text = "Match whole word";
			this.checkBoxMatchWholeWord.UseVisualStyleBackColor = true;
			this.checkBoxMatchWholeWord.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			// 
			// radioButtonRight
			// 
			this.radioButtonRight.AutoSize = true;
			this.radioButtonRight.Checked = true;
			this.radioButtonRight.Location = new System.Drawing.Point(156, 19);
			this.radioButtonRight.Name = "radioButtonRight";
			this.radioButtonRight.Size = new System.Drawing.Size(78, 17);
			this.radioButtonRight.TabIndex = 20;
			this.radioButtonRight.TabStop = true;
			this.radioButtonRight.Text = "All columns";
			this.radioButtonRight.UseVisualStyleBackColor = true;
			this.radioButtonRight.CheckedChanged += new System.EventHandler(this.radioButtonCell_CheckedChanged_1);
			// 
			// radioButtonDown
			// 
			this.radioButtonDown.AutoSize = true;
			this.radioButtonDown.Location = new System.Drawing.Point(18, 19);
			this.radioButtonDown.Name = "radioButtonDown";
			this.radioButtonDown.Size = new System.Drawing.Size(121, 17);
			this.radioButtonDown.TabIndex = 21;
			this.radioButtonDown.Text = "Ccurent column only";
			this.radioButtonDown.UseVisualStyleBackColor = true;
			this.radioButtonDown.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
			// 
			// checkBoxGotoNextSearch
			// 
			this.checkBoxGotoNextSearch.AutoSize = true;
			this.checkBoxGotoNextSearch.Checked = true;
			this.checkBoxGotoNextSearch.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxGotoNextSearch.Location = new System.Drawing.Point(18, 60);
			this.checkBoxGotoNextSearch.Name = "checkBoxGotoNextSearch";
			this.checkBoxGotoNextSearch.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.checkBoxGotoNextSearch.Size = new System.Drawing.Size(241, 17);
			this.checkBoxGotoNextSearch.TabIndex = 23;
			this.checkBoxGotoNextSearch.Text = "Automotically go to next record after replacing";
			this.checkBoxGotoNextSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.checkBoxGotoNextSearch.UseVisualStyleBackColor = true;
			this.checkBoxGotoNextSearch.CheckedChanged += new System.EventHandler(this.checkBoxGotoNextRow_CheckedChanged);
			// 
			// buttonReplaceAll
			// 
			this.buttonReplaceAll.Enabled = false;
			this.buttonReplaceAll.Location = new System.Drawing.Point(203, 232);
			this.buttonReplaceAll.Name = "buttonReplaceAll";
			this.buttonReplaceAll.Size = new System.Drawing.Size(75, 23);
			this.buttonReplaceAll.TabIndex = 24;
			this.buttonReplaceAll.Text = "Replace All";
			this.buttonReplaceAll.UseVisualStyleBackColor = true;
			this.buttonReplaceAll.Click += new System.EventHandler(this.button1_Click_1);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(317, 289);
			this.tabControl1.TabIndex = 25;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.checkBoxQuickSearch);
			this.tabPage1.Controls.Add(this.checkBoxEnableReplaceButton);
			this.tabPage1.Controls.Add(this.groupBox4);
			this.tabPage1.Controls.Add(this.label2);
			this.tabPage1.Controls.Add(this.groupBox3);
			this.tabPage1.Controls.Add(this.buttonReplaceAll);
			this.tabPage1.Controls.Add(this.buttonFindNext);
			this.tabPage1.Controls.Add(this.buttonReplace);
			this.tabPage1.Controls.Add(this.label3);
			this.tabPage1.Controls.Add(this.comboBoxFindWhat);
			this.tabPage1.Controls.Add(this.comboBoxReplaceWith);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(309, 263);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Find and Replace";
			this.tabPage1.UseVisualStyleBackColor = true;
			this.tabPage1.Click += new System.EventHandler(this.tabPage1_Click);
			// 
			// checkBoxQuickSearch
			// 
			this.checkBoxQuickSearch.AutoSize = true;
			this.checkBoxQuickSearch.Location = new System.Drawing.Point(196, 2);
			this.checkBoxQuickSearch.Name = "checkBoxQuickSearch";
			this.checkBoxQuickSearch.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.checkBoxQuickSearch.Size = new System.Drawing.Size(89, 17);
			this.checkBoxQuickSearch.TabIndex = 28;
			this.checkBoxQuickSearch.Text = "Quick search";
			this.c1ThemeController1.SetTheme(this.checkBoxQuickSearch, "(default)");
			this.checkBoxQuickSearch.UseVisualStyleBackColor = true;
			// 
			// checkBoxEnableReplaceButton
			// 
			this.checkBoxEnableReplaceButton.AutoSize = true;
			this.checkBoxEnableReplaceButton.Location = new System.Drawing.Point(165, 47);
			this.checkBoxEnableReplaceButton.Name = "checkBoxEnableReplaceButton";
			this.checkBoxEnableReplaceButton.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.checkBoxEnableReplaceButton.Size = new System.Drawing.Size(135, 17);
			this.checkBoxEnableReplaceButton.TabIndex = 27;
			this.checkBoxEnableReplaceButton.Text = "Enable replace buttons";
			this.c1ThemeController1.SetTheme(this.checkBoxEnableReplaceButton, "(default)");
			this.checkBoxEnableReplaceButton.UseVisualStyleBackColor = true;
			this.checkBoxEnableReplaceButton.CheckedChanged += new System.EventHandler(this.checkBoxEnableReplaceButton_CheckedChanged);
			// 
			// checkBoxFindFromTop
			// 
			this.checkBoxFindFromTop.AutoSize = true;
			this.checkBoxFindFromTop.Checked = true;
			this.checkBoxFindFromTop.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxFindFromTop.Location = new System.Drawing.Point(18, 42);
			this.checkBoxFindFromTop.Name = "checkBoxFindFromTop";
			this.checkBoxFindFromTop.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.checkBoxFindFromTop.Size = new System.Drawing.Size(111, 17);
			this.checkBoxFindFromTop.TabIndex = 22;
			this.checkBoxFindFromTop.Text = "Start from the Top";
			this.c1ThemeController1.SetTheme(this.checkBoxFindFromTop, "(default)");
			this.checkBoxFindFromTop.UseVisualStyleBackColor = true;
			this.checkBoxFindFromTop.CheckedChanged += new System.EventHandler(this.checkBoxFindFromTop_CheckedChanged);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.radioButtonDown);
			this.groupBox4.Controls.Add(this.radioButtonRight);
			this.groupBox4.Controls.Add(this.checkBoxFindFromTop);
			this.groupBox4.Controls.Add(this.checkBoxGotoNextSearch);
			this.groupBox4.Location = new System.Drawing.Point(9, 142);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(291, 82);
			this.groupBox4.TabIndex = 26;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Directions";
			this.c1ThemeController1.SetTheme(this.groupBox4, "(default)");
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.checkBoxMatchCase);
			this.groupBox3.Controls.Add(this.checkBoxMatchWholeWord);
			this.groupBox3.Location = new System.Drawing.Point(9, 95);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(291, 41);
			this.groupBox3.TabIndex = 25;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Find Options";
			this.c1ThemeController1.SetTheme(this.groupBox3, "(default)");
			this.groupBox3.Enter += new System.EventHandler(this.groupBox3_Enter);
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.button1);
			this.tabPage3.Controls.Add(this.checkBoxEndableWildCard);
			this.tabPage3.Controls.Add(this.checkBoxMatchWholeName);
			this.tabPage3.Controls.Add(this.label6);
			this.tabPage3.Controls.Add(this.textBoxFindColName);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage3.Size = new System.Drawing.Size(309, 263);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "Find Column";
			this.c1ThemeController1.SetTheme(this.tabPage3, "(default)");
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// checkBoxMatchWholeName
			// 
			this.checkBoxMatchWholeName.AutoSize = true;
			this.checkBoxMatchWholeName.Location = new System.Drawing.Point(175, 61);
			this.checkBoxMatchWholeName.Name = "checkBoxMatchWholeName";
			this.checkBoxMatchWholeName.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.checkBoxMatchWholeName.Size = new System.Drawing.Size(116, 17);
			this.checkBoxMatchWholeName.TabIndex = 18;
			this.checkBoxMatchWholeName.Text = "Match whole name";
			this.checkBoxMatchWholeName.UseVisualStyleBackColor = true;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(17, 10);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(148, 13);
			this.label6.TabIndex = 29;
			this.label6.Text = "Enter column name to search:";
			this.c1ThemeController1.SetTheme(this.label6, "(default)");
			// 
			// textBoxFindColName
			// 
			this.textBoxFindColName.Location = new System.Drawing.Point(20, 29);
			this.textBoxFindColName.Name = "textBoxFindColName";
			this.textBoxFindColName.Size = new System.Drawing.Size(215, 20);
			this.textBoxFindColName.TabIndex = 28;
			this.c1ThemeController1.SetTheme(this.textBoxFindColName, "(default)");
			this.textBoxFindColName.TextChanged += new System.EventHandler(this.textBoxFindColName_TextChanged);
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.groupBox2);
			this.tabPage2.Controls.Add(this.groupBox1);
			this.tabPage2.Controls.Add(this.button3);
			this.tabPage2.Controls.Add(this.buttonReplaceAllCases);
			this.tabPage2.Controls.Add(this.buttonReplaceCase);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(309, 263);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Advance";
			this.tabPage2.UseVisualStyleBackColor = true;
			this.tabPage2.Click += new System.EventHandler(this.tabPage2_Click);
			// 
			// checkBoxChangeCaseFromTheTop
			// 
			this.checkBoxChangeCaseFromTheTop.AutoSize = true;
			this.checkBoxChangeCaseFromTheTop.Location = new System.Drawing.Point(6, 43);
			this.checkBoxChangeCaseFromTheTop.Name = "checkBoxChangeCaseFromTheTop";
			this.checkBoxChangeCaseFromTheTop.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.checkBoxChangeCaseFromTheTop.Size = new System.Drawing.Size(111, 17);
			this.checkBoxChangeCaseFromTheTop.TabIndex = 34;
			this.checkBoxChangeCaseFromTheTop.Text = "Start from the Top";
			this.c1ThemeController1.SetTheme(this.checkBoxChangeCaseFromTheTop, "(default)");
			this.checkBoxChangeCaseFromTheTop.UseVisualStyleBackColor = true;
			this.checkBoxChangeCaseFromTheTop.CheckedChanged += new System.EventHandler(this.checkBoxChangeCaseFromTheTop_CheckedChanged);
			// 
			// groupBox2
		// 
		this.groupBox2.Controls.Add(this.label5);
		this.groupBox2.Controls.Add(this.textBoxSuffix);
		this.groupBox2.Controls.Add(this.label4);
		this.groupBox2.Controls.Add(this.textBoxPrefix);
		this.groupBox2.Controls.Add(this.radioButtonNone);
		this.groupBox2.Controls.Add(this.radioButtonToSentenceCase);
		this.groupBox2.Controls.Add(this.radioButtonToUpperCase);
		this.groupBox2.Controls.Add(this.radioButtonToLowerCase);
		this.groupBox2.Controls.Add(this.radioButtonToTitleCase);
		this.groupBox2.Location = new System.Drawing.Point(11, 6);
		this.groupBox2.Name = "groupBox2";
		this.groupBox2.Size = new System.Drawing.Size(289, 125);
		this.groupBox2.TabIndex = 33;
		this.groupBox2.TabStop = false;
		this.groupBox2.Text = "Change Case";
		// 
			// label5
		// 
		this.label5.AutoSize = true;
		this.label5.Location = new System.Drawing.Point(159, 102);
		this.label5.Name = "label5";
		this.label5.Size = new System.Drawing.Size(36, 13);
		this.label5.TabIndex = 29;
		this.label5.Text = "Suffix:";
		this.c1ThemeController1.SetTheme(this.label5, "(default)");
		// 
			// textBoxSuffix
		// 
		this.textBoxSuffix.Location = new System.Drawing.Point(201, 99);
		this.textBoxSuffix.Name = "textBoxSuffix";
		this.textBoxSuffix.Size = new System.Drawing.Size(82, 20);
		this.textBoxSuffix.TabIndex = 28;
		this.c1ThemeController1.SetTheme(this.textBoxSuffix, "(default)");
		// 
			// label4
		// 
		this.label4.AutoSize = true;
		this.label4.Location = new System.Drawing.Point(3, 102);
		this.label4.Name = "label4";
		this.label4.Size = new System.Drawing.Size(58, 13);
		this.label4.TabIndex = 27;
		this.label4.Text = "Add Prefix:";
		this.c1ThemeController1.SetTheme(this.label4, "(default)");
		// 
			// textBoxPrefix
		// 
		this.textBoxPrefix.Location = new System.Drawing.Point(67, 99);
		this.textBoxPrefix.Name = "textBoxPrefix";
		this.textBoxPrefix.Size = new System.Drawing.Size(86, 20);
		this.textBoxPrefix.TabIndex = 26;
		this.c1ThemeController1.SetTheme(this.textBoxPrefix, "(default)");
		// 
		// radioButtonNone
		// 
		this.radioButtonNone.AutoSize = true;
		this.radioButtonNone.Location = new System.Drawing.Point(6, 65);
		this.radioButtonNone.Name = "radioButtonNone";
		this.radioButtonNone.Size = new System.Drawing.Size(51, 17);
		this.radioButtonNone.TabIndex = 25;
		this.radioButtonNone.Text = "None";
		this.c1ThemeController1.SetTheme(this.radioButtonNone, "(default)");
		this.radioButtonNone.UseVisualStyleBackColor = true;
		// 
		// radioButtonToSentenceCase
		// 
		this.radioButtonToSentenceCase.AutoSize = true;
		this.radioButtonToSentenceCase.Location = new System.Drawing.Point(6, 19);
		this.radioButtonToSentenceCase.Name = "radioButtonToSentenceCase";
		this.radioButtonToSentenceCase.Size = new System.Drawing.Size(111, 17);
		this.radioButtonToSentenceCase.TabIndex = 21;
		this.radioButtonToSentenceCase.Text = "To sentence case";
		this.radioButtonToSentenceCase.UseVisualStyleBackColor = true;
		this.radioButtonToSentenceCase.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged_1);
		// 
		// radioButtonToUpperCase
		// 
		this.radioButtonToUpperCase.AutoSize = true;
		this.radioButtonToUpperCase.Location = new System.Drawing.Point(144, 42);
		this.radioButtonToUpperCase.Name = "radioButtonToUpperCase";
		this.radioButtonToUpperCase.Size = new System.Drawing.Size(111, 17);
		this.radioButtonToUpperCase.TabIndex = 22;
		this.radioButtonToUpperCase.Text = "TO UPPER CASE";
		this.radioButtonToUpperCase.UseVisualStyleBackColor = true;
		// 
		// radioButtonToLowerCase
		// 
		this.radioButtonToLowerCase.AutoSize = true;
		this.radioButtonToLowerCase.Location = new System.Drawing.Point(144, 19);
		this.radioButtonToLowerCase.Name = "radioButtonToLowerCase";
		this.radioButtonToLowerCase.Size = new System.Drawing.Size(88, 17);
		this.radioButtonToLowerCase.TabIndex = 23;
		this.radioButtonToLowerCase.Text = "to lower case";
		this.radioButtonToLowerCase.UseVisualStyleBackColor = true;
		this.radioButtonToLowerCase.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
		// 
		// radioButtonToTitleCase
		// 
		this.radioButtonToTitleCase.AutoSize = true;
		this.radioButtonToTitleCase.Location = new System.Drawing.Point(6, 42);
		this.radioButtonToTitleCase.Name = "radioButtonToTitleCase";
		this.radioButtonToTitleCase.Size = new System.Drawing.Size(88, 17);
		this.radioButtonToTitleCase.TabIndex = 24;
		this.radioButtonToTitleCase.Text = "To Title Case";
		this.radioButtonToTitleCase.UseVisualStyleBackColor = true;
		this.radioButtonToTitleCase.CheckedChanged += new System.EventHandler(this.radioButton4_CheckedChanged);
		// 
		// groupBox1
		// 
		this.groupBox1.Controls.Add(this.checkBoxChangeCaseFromTheTop);
		this.groupBox1.Controls.Add(this.radioButtonCaseRight);
		this.groupBox1.Controls.Add(this.radioButtonCaseDown);
		this.groupBox1.Controls.Add(this.checkBoxGotoNextCase);
		this.groupBox1.Location = new System.Drawing.Point(12, 137);
		this.groupBox1.Name = "groupBox1";
		this.groupBox1.Size = new System.Drawing.Size(289, 89);
		this.groupBox1.TabIndex = 32;
		this.groupBox1.TabStop = false;
		this.groupBox1.Text = "Directions";
		this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
		// 
		// radioButtonCaseRight
		// 
		this.radioButtonCaseRight.AutoSize = true;
		this.radioButtonCaseRight.Enabled = false;
		this.radioButtonCaseRight.Location = new System.Drawing.Point(144, 19);
		this.radioButtonCaseRight.Name = "radioButtonCaseRight";
		this.radioButtonCaseRight.Size = new System.Drawing.Size(78, 17);
		this.radioButtonCaseRight.TabIndex = 27;
		this.radioButtonCaseRight.Text = "All columns";
		this.radioButtonCaseRight.UseVisualStyleBackColor = true;
		this.radioButtonCaseRight.CheckedChanged += new System.EventHandler(this.radioButtonCaseRight_CheckedChanged);
		// 
		// radioButtonCaseDown
		// 
		this.radioButtonCaseDown.AutoSize = true;
		this.radioButtonCaseDown.Checked = true;
		this.radioButtonCaseDown.Location = new System.Drawing.Point(2, 19);
		this.radioButtonCaseDown.Name = "radioButtonCaseDown";
		this.radioButtonCaseDown.Size = new System.Drawing.Size(115, 17);
		this.radioButtonCaseDown.TabIndex = 28;
		this.radioButtonCaseDown.TabStop = true;
		this.radioButtonCaseDown.Text = "Curent column only";
		this.radioButtonCaseDown.UseVisualStyleBackColor = true;
		this.radioButtonCaseDown.CheckedChanged += new System.EventHandler(this.radioButton5_CheckedChanged);
		// 
		// button3
		// 
		this.button3.Location = new System.Drawing.Point(13, 232);
		this.button3.Name = "button3";
		this.button3.Size = new System.Drawing.Size(75, 23);
		this.button3.TabIndex = 31;
		this.button3.Text = "Next";
		this.button3.UseVisualStyleBackColor = true;
		this.button3.Click += new System.EventHandler(this.button3_Click);
		// 
		// checkBoxGotoNextCase
		// 
		this.checkBoxGotoNextCase.AutoSize = true;
		this.checkBoxGotoNextCase.Checked = true;
		this.checkBoxGotoNextCase.CheckState = System.Windows.Forms.CheckState.Checked;
		this.checkBoxGotoNextCase.Location = new System.Drawing.Point(6, 66);
		this.checkBoxGotoNextCase.Name = "checkBoxGotoNextCase";
		this.checkBoxGotoNextCase.RightToLeft = System.Windows.Forms.RightToLeft.No;
		this.checkBoxGotoNextCase.Size = new System.Drawing.Size(241, 17);
		this.checkBoxGotoNextCase.TabIndex = 30;
		this.checkBoxGotoNextCase.Text = "Automotically go to next record after replacing";
		this.checkBoxGotoNextCase.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.checkBoxGotoNextCase.UseVisualStyleBackColor = true;
		this.checkBoxGotoNextCase.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged_1);
		// 
		// buttonReplaceAllCases
		// 
		this.buttonReplaceAllCases.Location = new System.Drawing.Point(205, 232);
		this.buttonReplaceAllCases.Name = "buttonReplaceAllCases";
		this.buttonReplaceAllCases.Size = new System.Drawing.Size(75, 23);
		this.buttonReplaceAllCases.TabIndex = 26;
		this.buttonReplaceAllCases.Text = "Replace All";
		this.buttonReplaceAllCases.UseVisualStyleBackColor = true;
		this.buttonReplaceAllCases.Click += new System.EventHandler(this.button1_Click_2);
		// 
		// buttonReplaceCase
		// 
		this.buttonReplaceCase.Location = new System.Drawing.Point(113, 232);
		this.buttonReplaceCase.Name = "buttonReplaceCase";
		this.buttonReplaceCase.Size = new System.Drawing.Size(75, 23);
		this.buttonReplaceCase.TabIndex = 25;
		this.buttonReplaceCase.Text = "Replace";
		this.buttonReplaceCase.UseVisualStyleBackColor = true;
		this.buttonReplaceCase.Click += new System.EventHandler(this.button2_Click);
		// 
		// checkBoxEndableWildCard
		// 
		this.checkBoxEndableWildCard.AutoSize = true;
		this.checkBoxEndableWildCard.Location = new System.Drawing.Point(20, 61);
		this.checkBoxEndableWildCard.Name = "checkBoxEndableWildCard";
		this.checkBoxEndableWildCard.RightToLeft = System.Windows.Forms.RightToLeft.No;
		this.checkBoxEndableWildCard.Size = new System.Drawing.Size(103, 17);
		this.checkBoxEndableWildCard.TabIndex = 30;
		this.checkBoxEndableWildCard.Text = "Include wildcard";
		this.c1ThemeController1.SetTheme(this.checkBoxEndableWildCard, "(default)");
		this.checkBoxEndableWildCard.UseVisualStyleBackColor = true;
		// 
		// button1
		// 
		this.button1.Location = new System.Drawing.Point(241, 26);
		this.button1.Name = "button1";
		this.button1.Size = new System.Drawing.Size(50, 23);
		this.button1.TabIndex = 31;
		this.button1.Text = "Next";
		this.c1ThemeController1.SetTheme(this.button1, "(default)");
		this.button1.UseVisualStyleBackColor = true;
		this.button1.Click += new System.EventHandler(this.button1_Click_3);
		// 
		// FindAndReplaceViewer
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(317, 289);
		this.Controls.Add(this.tabControl1);
		this.Controls.Add(this.label1);
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "FindAndReplaceViewer";
		this.Text = "Find and Replace";
		this.Activated += new System.EventHandler(this.FindAndReplaceViewer_Activated);
		this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FindAndReplaceViewer_FormClosing);
		this.Load += new System.EventHandler(this.FindAndReplace_Load);
		this.Enter += new System.EventHandler(this.FindAndReplaceViewer_Enter);
		this.tabControl1.ResumeLayout(false);
		this.tabPage1.ResumeLayout(false);
		this.tabPage1.PerformLayout();
		this.groupBox4.ResumeLayout(false);
		this.groupBox4.PerformLayout();
		this.groupBox3.ResumeLayout(false);
		this.groupBox3.PerformLayout();
		this.tabPage3.ResumeLayout(false);
		this.tabPage3.PerformLayout();
		this.tabPage2.ResumeLayout(false);
		this.groupBox2.ResumeLayout(false);
		this.groupBox2.PerformLayout();
		this.groupBox1.ResumeLayout(false);
		this.groupBox1.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.c1ThemeController1)).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();

		}
		#endregion
	}
}
