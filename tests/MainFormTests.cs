/*
 * Drives MainForm through reflection: tests read its private fields, type an answer and raise
 * KeyDown with Enter, or call ProcessCmdKey directly. They then check the counters, streaks,
 * prompt text and caret place. Each test builds its own form with no arguments and disposes it at
 * the end.
 */
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The forms share one registry, so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class MainFormTests
{
    /// <summary>
    /// Reads a private instance field by name; a wrong name makes GetField return null and the
    /// GetValue call throw, so renaming a field in MainForm breaks these tests.
    /// </summary>
    private static T Field<T>(MainForm form, string name)
    {
        return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    private static void Answer(MainForm form, string text)
    {
        TextBox box = Field<TextBox>(form, "answerTextBox");
        box.Text = text;
        // Raises KeyDown on the box, as a key press would.
        typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyEventArgs(Keys.Enter) });
    }

    /// <summary>
    /// Calls ProcessCmdKey with an empty Message and the key combination; the returned bool says
    /// whether the form handled the keys.
    /// </summary>
    private static bool PressKeys(MainForm form, Keys keys)
    {
        MethodInfo method = typeof(MainForm).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance);
        return (bool)method.Invoke(form, new object[] { new Message(), keys });
    }

    [Fact]
    public void OpensWithTheProductNameAndAQuestion()
    {
        using (MainForm form = new MainForm(new string[0]))
        {
            // The caption is expected to be the Product of the assembly's
            // AssemblyProductAttribute.
            Assert.Equal(typeof(MainForm).Assembly.GetCustomAttribute<AssemblyProductAttribute>().Product, form.Text);
            Assert.NotEmpty(Field<string>(form, "currentPrompt"));
            Assert.Equal(Field<string>(form, "currentPrompt"), Field<Label>(form, "promptLabel").Text);
        }
    }

    [Fact]
    public void RightAnswersMakeAStreakAndAWrongOneEndsIt()
    {
        using (MainForm form = new MainForm(new string[0]))
        {
            // currentAnswer is read before the answer is typed, so this answer is right by
            // construction.
            Answer(form, Field<string>(form, "currentAnswer"));
            Assert.Equal(1, Field<int>(form, "correctCount"));
            Assert.Equal(1, Field<int>(form, "streak"));
            // Each answer clears the box, ready for the next one.
            Assert.Empty(Field<TextBox>(form, "answerTextBox").Text);

            // An empty alternative spelling does not make an empty answer right.
            string missed = Field<string>(form, "currentAnswer");
            Answer(form, string.Empty);
            Assert.Equal(1, Field<int>(form, "wrongCount"));
            Assert.Equal(0, Field<int>(form, "streak"));
            Assert.Equal(1, Field<int>(form, "bestStreak"));
            // After a miss, the prompt label ends with the answer that was expected.
            Assert.EndsWith(missed, Field<Label>(form, "promptLabel").Text);

            // A stored alternative spelling counts as right.
            Field<string[,]>(form, "extraTable")[0, Field<int>(form, "questionIndex")] = "alt";
            // Writing "alt" into row 0 of extraTable, at the column given by questionIndex, makes
            // it an accepted spelling for the current question.
            Answer(form, "alt");
            Assert.Equal(2, Field<int>(form, "correctCount"));
            // totalCount counts both kinds: 2 right plus 1 wrong gives 3.
            Assert.Equal(3, Field<int>(form, "totalCount"));
        }
    }

    [Fact]
    public void TheSixthAnswerTakesANewEntry()
    {
        using (MainForm form = new MainForm(new string[0]))
        {
            // After six right answers in a row, questionIndex is back at 0, formsState[0, 0] reads
            // 0 and the best streak is 6.
            for (int i = 0; i < 6; i++)
            {
                Answer(form, Field<string>(form, "currentAnswer"));
            }
            Assert.Equal(0, Field<int>(form, "questionIndex"));
            Assert.Equal(0, Field<int[,]>(form, "formsState")[0, 0]);
            Assert.Equal(6, Field<int>(form, "bestStreak"));
        }
    }

    [Fact]
    public void ShortcutsTypeTheirLetterAtTheCaret()
    {
        using (MainForm form = new MainForm(new string[0]))
        {
            TextBox box = Field<TextBox>(form, "answerTextBox");
            box.Text = "ab";
            box.SelectionStart = 1;
            // Ctrl+Alt+N types a letter at the caret: "ab" with the caret at 1 becomes "a", the
            // letter, "b", and the caret moves to 2.
            Assert.True(PressKeys(form, Keys.N | Keys.Control | Keys.Alt));
            Assert.Equal("a" + StringDecoder.Decode(-402823930) + "b", box.Text);
            Assert.Equal(2, box.SelectionStart);

            box.SelectionStart = 0;
            // Adding Shift types another letter; with the caret at 0 it lands first, and the caret
            // moves to 1.
            Assert.True(PressKeys(form, Keys.N | Keys.Shift | Keys.Control | Keys.Alt));
            Assert.StartsWith(StringDecoder.Decode(-402823906) + "a", box.Text);
            Assert.Equal(1, box.SelectionStart);
        }
    }
}
