/*
 * A Windows Forms drill for verb forms. The constructor builds the tables and options, takes a
 * random entry from the filtered index and shows its prompt. It then reads a profile value and a
 * marker value from the registry, and starts the installer beside the executable when the marker
 * is missing or differs. Pressing Enter in the answer box checks the text against column 0 of the
 * entry's forms for rows 0 to 5, updates the counters and moves to the next row or a new entry.
 * Ctrl+Alt+N and Ctrl+Shift+Alt+N insert a character at the caret.
 */
using System;
using System.IO;
using System.Media;
using System.Windows.Forms;
using Microsoft.Win32;

public sealed partial class MainForm : Form
{
    /// <summary>
    /// Source of entries: it is filtered in InitializeSession, picks the current entry at random,
    /// and hands out spellings by column and row.
    /// </summary>
    private ResourceIndex resourceIndex;
    private int currentVerb;
    private int currentTense;
    /// <summary>
    /// Row of column 0 now being asked, from 0 to 5; it passes 5 only for the moment before
    /// TakeEntry resets it.
    /// </summary>
    private int questionIndex;
    /// <summary>
    /// Column-by-row copy of the current entry's spellings; extraTable holds the alternative
    /// spelling for each cell.
    /// </summary>
    private string[,] formsTable;
    /// <summary>
    /// Per-cell result: 0 untried, 1 answered right, 2 answered wrong. TakeEntry resets every cell
    /// to 0, and answerTextBox_KeyDown sets the rest.
    /// </summary>
    private int[,] formsState;
    private string[,] extraTable;
    private int[,] extraState;
    private int verbIndex;
    private int tenseIndex;
    private string currentPrompt;
    private string currentAnswer;
    private int attempts;
    private int lastIndex = 99;
    /// <summary>
    /// Right answer of the last missed question; UpdateDisplay shows it while answerShown is true.
    /// </summary>
    private string lastAnswer = string.Empty;
    private Session session;
    private bool answerShown = false;
    private int correctCount;
    private int wrongCount;
    private int totalCount;
    /// <summary>
    /// The streak drops to 0 on a wrong answer; bestStreak is the highest streak since the last
    /// InitializeSession.
    /// </summary>
    private int streak;
    private int bestStreak;
    private Options options;
    public static string ConfigKeyName = "PracticeSpanishVerbs-1.0.0.0";
    // The installer lies beside the executable, whatever the working directory is.
    private static string installerFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Spanish_Verb_Practice_0.9.7.0_Installer.msi");
    /// <summary>
    /// Set from the registry in the constructor; it stays empty when the key cannot be opened.
    /// </summary>
    public static string RegisteredProfile = string.Empty;

    private System.ComponentModel.IContainer components;
    private MenuStrip menuStrip;
    private ToolStripMenuItem menuItem1;
    private ToolStripMenuItem menuItem2;
    private ToolStripMenuItem menuItem3;
    private ToolStripMenuItem menuItem4;
    private ToolStripMenuItem menuItem5;
    private ToolStripMenuItem menuItem6;
    private ToolStripMenuItem menuItem7;
    private ToolStripMenuItem menuItem8;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripMenuItem menuItem9;
    private ToolStripMenuItem menuItem10;
    private ToolStripMenuItem menuItem11;
    private ToolStripMenuItem menuItem12;
    private ToolStripMenuItem menuItem13;
    private ToolStripMenuItem menuItem14;
    private TabPage tabPage1;
    private TextBox textBox1;
    private TabPage tabPage2;
    private Label label1;
    private TextBox textBox2;
    private CheckBox checkBox1;
    private Label label2;
    private TextBox textBox3;
    private CheckBox checkBox2;
    private TabPage tabPage3;
    private Label label3;
    private Label label4;
    private TextBox textBox4;
    private TextBox answerTextBox;
    private TextBox textBox5;
    private TextBox textBox6;
    private GroupBox groupBox1;
    private Button button1;
    private Button button2;
    private Button button3;
    private Button button4;
    private Button button5;
    private Button button6;
    private Button button7;
    private Button button8;
    private Button button9;
    private Button button10;
    private Button button11;
    private Button button12;
    private Button button13;
    private Button button14;
    private Button button15;
    private Button button16;
    private TabControl tabControl;
    private Label promptLabel;
    private StatusStrip statusStrip;
    private ToolStripStatusLabel correctCountLabel;
    private ToolStripStatusLabel wrongCountLabel;
    private ToolStripStatusLabel totalCountLabel;
    private ToolStripStatusLabel streakLabel;
    private TextBox textBox7;
    private Button button17;
    private TextBox textBox8;
    private ToolStripStatusLabel bestStreakLabel;
    private TabPage tabPage4;
    private Label label6;
    private GroupBox groupBox2;
    private Label label7;
    private TextBox textBox9;
    private GroupBox groupBox3;
    private CheckBox checkBox3;
    private CheckBox checkBox4;
    private CheckBox checkBox5;
    private GroupBox groupBox4;
    private CheckBox checkBox6;
    private CheckBox checkBox7;
    private CheckBox checkBox8;
    private CheckBox checkBox9;
    private GroupBox groupBox5;
    private CheckBox checkBox10;
    private CheckBox checkBox11;
    private CheckBox checkBox12;
    private CheckBox checkBox13;
    private CheckBox checkBox14;
    private CheckBox checkBox15;
    private GroupBox groupBox6;
    private CheckBox checkBox16;
    private CheckBox checkBox17;
    private CheckBox checkBox18;
    private CheckBox checkBox19;
    private CheckBox checkBox20;
    private TextBox textBox10;
    private CheckBox checkBox21;
    private CheckBox checkBox22;
    private CheckBox checkBox23;
    private Button button18;
    private Button button19;
    private GroupBox groupBox7;
    private CheckBox checkBox24;
    private CheckBox checkBox25;
    private CheckBox checkBox26;
    private CheckBox checkBox27;
    private CheckBox checkBox28;
    private CheckBox checkBox29;
    private Button button20;
    private Label label8;
    private Label label9;
    private Button button21;
    private Button button22;
    private TextBox textBox11;
    private CheckBox checkBox30;
    private CheckBox checkBox31;
    private CheckBox checkBox32;
    private CheckBox checkBox33;
    private CheckBox checkBox34;
    private CheckBox checkBox35;
    private SaveFileDialog saveFileDialog;
    private OpenFileDialog openFileDialog;
    private TextBox textBox12;
    private Label label10;
    private Label label11;
    private Label label12;
    private CheckBox checkBox36;
    private CheckBox checkBox37;

    public MainForm(string[] args)
    {
        // Runs first so the labels exist before UpdateDisplay writes to them.
        InitializeComponent();

        Text = Application.ProductName;
        // Tables and options must exist before InitializeSession, which applies the filter from
        // options and fills the tables; UpdateDisplay comes last so currentPrompt is already set.
        InitializeTables();
        session = new Session();
        InitializeSession();
        UpdateDisplay();

        // read the registered profile from the user's registry settings
        RegistryKey profileKey;
        // The key path is built from decoded pieces around the company and product names; the
        // marker code below builds the same path. A null result means the key could not be opened.
        profileKey = RegistryHelper.OpenKey(StringDecoder.Decode(-402824562) + Application.CompanyName + StringDecoder.Decode(-402824546) + Application.ProductName + StringDecoder.Decode(-402824546));
        if (profileKey != null)
        {
            // Stored in a static field, so the value is shared beyond this form instance.
            RegisteredProfile = RegistryHelper.GetValue(profileKey, StringDecoder.Decode(-402824554));
            profileKey.Close();
        }

        // update self-check
        RegistryKey markerKey;
        string markerValue;

        // Opened writable because the marker may be rewritten; null is taken to mean the key is
        // absent.
        markerKey = RegistryHelper.OpenWritableKey(StringDecoder.Decode(-402824562) + Application.CompanyName + StringDecoder.Decode(-402824546) + Application.ProductName + StringDecoder.Decode(-402824546));
        if (markerKey == null)
        {
            // Any failure while making the key, writing the marker or starting the installer is
            // swallowed here, so the form still opens.
            try
            {
                // On the first run the key is not there yet, so it is made for the marker.
                markerKey = RegistryHelper.CreateKey(StringDecoder.Decode(-402824562) + Application.CompanyName + StringDecoder.Decode(-402824546) + Application.ProductName + StringDecoder.Decode(-402824546));
                // The marker is written before the installer starts, so the next run finds it and
                // does not launch the installer again.
                RegistryHelper.SetValue(markerKey, StringDecoder.Decode(-402824519), StringDecoder.Decode(-402824521));
                markerKey.Close();
                System.Diagnostics.Process.Start(installerFileName);
            }
            catch
            {
            }
        }
        else
        {
            // Any other stored value, including none, leads to a rewrite and a launch. This branch
            // has no try, so an exception from SetValue or Process.Start leaves the constructor.
            markerValue = RegistryHelper.GetValue(markerKey, StringDecoder.Decode(-402824519));
            if (markerValue != StringDecoder.Decode(-402824521))
            {
                RegistryHelper.SetValue(markerKey, StringDecoder.Decode(-402824519), StringDecoder.Decode(-402824521));
                System.Diagnostics.Process.Start(installerFileName);
            }
            // Closed in this branch after either outcome; the other branch closes its own key.
            markerKey.Close();
        }
    }

    /// <summary>
    /// Create the verb index, the practice filter and the tables of the current entry's forms.
    /// </summary>
    private void InitializeTables()
    {
        resourceIndex = new ResourceIndex();
        options = new Options();
        // The same layout as the index's spelling tables: 8 columns of 6 rows.
        formsTable = new string[8, 6];
        // Result tables have the same shape as the spelling tables.
        formsState = new int[8, 6];
        extraTable = new string[8, 6];
        extraState = new int[8, 6];
    }

    /// <summary>
    /// Reset the counters, apply the filter and take the first entry.
    /// </summary>
    private void InitializeSession()
    {
        correctCount = 0;
        wrongCount = 0;
        totalCount = 0;
        streak = 0;
        bestStreak = 0;
        // Filtering comes before TakeEntry so the random pick is drawn from the filtered set.
        resourceIndex.ApplyFilter(options.Endings, options.TenseCodes);
        TakeEntry();
    }

    /// <summary>
    /// Pick a random entry, copy its forms into the tables and ask its first row.
    /// </summary>
    private void TakeEntry()
    {
        string alt;
        // Changes the current entry that GetCurrentSpelling and GetSpelling read from below.
        resourceIndex.PickRandomEntry();
        for (int c = 0; c < 8; c++)
        {
            for (int r = 0; r < 6; r++)
            {
                formsTable[c, r] = resourceIndex.GetCurrentSpelling(c, r);
                // The alternative comes back through the out parameter; answerTextBox_KeyDown
                // reads its Length, so a cell with no alternative is expected to hold an empty
                // string.
                resourceIndex.GetSpelling(c, r, out alt);
                extraTable[c, r] = alt;
                formsState[c, r] = 0;
                extraState[c, r] = 0;
            }
        }
        // Each new entry starts again at its first row.
        questionIndex = 0;
        AskQuestion();
    }

    /// <summary>
    /// The question is the row questionIndex of column 0; the prompt names the entry, its value
    /// and the person.
    /// </summary>
    private void AskQuestion()
    {
        // Only column 0 is asked; the other columns are copied but not read in this code.
        currentAnswer = formsTable[0, questionIndex];
        // The person number is shown 1-based: with questionIndex 2 the prompt ends in 3.
        currentPrompt = resourceIndex.CurrentName() + " (" + resourceIndex.GetCurrentValue() + ") " + (questionIndex + 1);
    }

    private void UpdateDisplay()
    {
        // The text is rebuilt from currentPrompt on each call, so the appended answer never piles
        // up.
        promptLabel.Text = currentPrompt;
        if (answerShown)
        {
            // After a wrong answer the right answer of the question missed stays in view.
            promptLabel.Text += Environment.NewLine + lastAnswer;
        }
        correctCountLabel.Text = "Right: " + correctCount;
        wrongCountLabel.Text = "Wrong: " + wrongCount;
        totalCountLabel.Text = "All: " + totalCount;
        streakLabel.Text = "Streak: " + streak;
        bestStreakLabel.Text = "Best: " + bestStreak;
    }

    /// <summary>
    /// Enter checks the typed answer, counts it and asks the next row; after row 5 a new entry
    /// is taken.
    /// </summary>
    private void answerTextBox_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode != Keys.Enter)
        {
            return;
        }
        // Stops the Enter key from reaching the text box after it has been handled.
        e.SuppressKeyPress = true;

        string answer = answerTextBox.Text;
        string extra = extraTable[0, questionIndex];
        // The alternative spelling counts only where the entry has one.
        if (answer == currentAnswer || (extra.Length > 0 && answer == extra))
        {
            correctCount++;
            streak++;
            if (streak > bestStreak)
            {
                bestStreak = streak;
            }
            // Only column 0 results are recorded, matching the rows asked.
            formsState[0, questionIndex] = 1;
            answerShown = false;
        }
        else
        {
            wrongCount++;
            streak = 0;
            formsState[0, questionIndex] = 2;
            // Captured before AskQuestion or TakeEntry overwrites currentAnswer with the next
            // question's answer.
            lastAnswer = currentAnswer;
            answerShown = true;
        }
        // Counted for every Enter, so totalCount equals correctCount plus wrongCount since the
        // last reset.
        totalCount++;

        questionIndex++;
        // Example: after the answer for row 5, questionIndex becomes 6 and a new entry is taken
        // starting at row 0; after row 2 it becomes 3 and row 3 is asked.
        if (questionIndex > 5)
        {
            TakeEntry();
        }
        else
        {
            AskQuestion();
        }
        // Cleared after the answer has been checked and the next question set.
        answerTextBox.Text = string.Empty;
        UpdateDisplay();
    }

    /// <summary>
    /// Handles these key combinations before the text box sees them; returning true marks the key
    /// as handled.
    /// </summary>
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        if (keyData == (Keys.N | Keys.Control | Keys.Alt))
        {
            int nStart = 0;
            // Deleting the selection first makes the insertion replace it, at the selection's
            // start.
            answerTextBox.SelectedText = string.Empty;
            // The position is saved before Text is assigned, because assigning Text moves the
            // caret; restoring it puts the caret one position past the insertion point, so a caret
            // at 4 ends at 5.
            nStart = answerTextBox.SelectionStart + 1;
            answerTextBox.Text = answerTextBox.Text.Insert(answerTextBox.SelectionStart, StringDecoder.Decode(-402823930));
            answerTextBox.SelectionStart = nStart;
            return true;
        }
        else if (keyData == (Keys.N | Keys.Shift | Keys.Control | Keys.Alt))
        {
            int nStart = 0;
            answerTextBox.SelectedText = string.Empty;
            nStart = answerTextBox.SelectionStart + 1;
            answerTextBox.Text = answerTextBox.Text.Insert(answerTextBox.SelectionStart, StringDecoder.Decode(-402823906));
            answerTextBox.SelectionStart = nStart;
            return true;
        }

        // All other keys get the default handling.
        return base.ProcessCmdKey(ref msg, keyData);
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // The components container holds designer-created components and is disposed only on an
        // explicit dispose.
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}
