/*
 * Shows a real MainForm, which reads wordDic.txt from the test's base directory, clicks its button
 * twice and checks for exactly two non-empty lines; xUnit runs the assembly's tests one at a time.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

// Mono's Windows Forms is not safe across threads: the tests' forms take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LoonyPoetA.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void eachPressAddsOneSentence()
        {
            using (var form = new MainForm())
            {
                form.Show();
                var button = (Button)form.Controls["button1"];
                var textBox = (TextBox)form.Controls["textBox1"];
                button.PerformClick();
                button.PerformClick();
                Assert.Equal(2, textBox.Lines.Count(l => l.Length > 0));
            }
        }
    }
}
