/*
 * Drives TextOpe directly: one test fills a small dictionary, writes 500 results into a form's
 * text box and checks every line; the other reaches the private convToKakokei by reflection and
 * checks past-tense forms.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace LoonyPoetA.Tests
{
    public class TextOpeTests
    {
        [Fact]
        public void joinedClausesHaveConjunctionAndNaIsFollowedByNoun()
        {
            var dic = new Dictionary<int, List<string>>();
            // Each of these keys holds only 猫, so the pattern below catches two clauses run
            // together whichever of these keys is used.
            foreach (var key in new[] { 0, 4, 5, 10, 16, 17 })
                dic[key] = new List<string> { "猫" };
            dic[8] = new List<string> { "走る" };
            dic[9] = new List<string> { "赤い", "静かな" };
            dic[12] = new List<string> { "ゆっくり" };
            using (var form = new MainForm())
            {
                var textOpe = new TextOpe();
                textOpe.setWordDic(dic);
                textOpe.setMainForm(form);
                for (var i = 0; i < 500; i++)
                    textOpe.makeKaiwa();
                foreach (var line in ((TextBox)form.Controls["textBox1"]).Lines)
                {
                    // A clause that runs into the next without a conjunction: 静かな猫猫は, 赤い猫は.
                    Assert.DoesNotMatch("猫猫|い猫[はが]", line);
                    // The line itself is the failure message, so the bad output is shown as it is.
                    Assert.False(line.EndsWith("な"), line);
                }
            }
        }

        [Theory]
        [InlineData("待つ", "待った")]
        [InlineData("信ずる", "信じた")]
        [InlineData("食べる", "食べた")]
        [InlineData("勉強する", "勉強した")]
        [InlineData("読む", "読んだ")]
        [InlineData("見", "見")]
        public void convToKakokeiGivesPastTense(string verb, string kakokei)
        {
            // The method is private, so it is found by name with the NonPublic and Instance flags;
            // if it is renamed, method is null and Invoke throws.
            var method = typeof(TextOpe).GetMethod("convToKakokei", BindingFlags.NonPublic | BindingFlags.Instance);
            Assert.Equal(kakokei, method.Invoke(new TextOpe(), new object[] { verb }));
        }
    }
}
