/*
 * Builds one random Japanese sentence from integer-keyed word lists and prints it through the main
 * form. makeKaiwa picks one of five pattern codes and loops. Each pattern method appends to a
 * shared StringBuilder and returns the next code, and -1 ends the loop. Subjects come from a list
 * whose key is first drawn from shyugo, so every subject draw costs two random draws.
 * convToKakokei rewrites a verb's dictionary-form ending into a past-tense ending. setWordDic and
 * setMainForm must run before makeKaiwa.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace LoonyPoetA
{
    public class TextOpe
    {
        /// <summary>
        /// Word lists by key; the methods here read keys 0, 4, 5, 8, 9, 10, 12, 16 and 17, and
        /// indexing an absent key throws KeyNotFoundException.
        /// </summary>
        private Dictionary<int, List<string>> wordDic;
        private MainForm mForm;
        /// <summary>
        /// One shared Random instance, so successive draws in the same sentence differ.
        /// </summary>
        private Random rand = new Random();
        /// <summary>
        /// Holds wordDic keys, not words: a subject is chosen by drawing one of these keys, then a
        /// word from that key's list.
        /// </summary>
        private int[] shyugo = { 0, 16, 17 };
        private string[] daimeshi = { "私", "貴方", "彼", "彼女", "私達", "貴方達", "彼ら", "彼女ら", "それら", "これら", "あれら" };
        private string[] waga = { "は", "が" };
        private string[] daDearu = { "だ", "である" };
        private string[] jyoshi = { "で", "に", "を" };
        private string[] retaishi = { "あの", "この", "その" };

        /// <summary>
        /// Leaves wordDic and mForm null, so makeKaiwa throws until both setters have been called.
        /// </summary>
        public TextOpe ()
        {
        }

        public void makeKaiwa ()
        {
            var gobiDic = wordDic[0];
            var shyuTexDic = wordDic[4];
            var shyuHogeDic = wordDic[5];
            var shyuTodokuDic = wordDic[8];
            var shyuSikenDic = wordDic[9];
            var shyuKengenDic = wordDic[10];
            var jyotaishi = wordDic[12];
            var retaishi = wordDic[16];
            var bushi = wordDic[17];
            var sb = new StringBuilder();
            // Yields 0 to 4, so case 9 is reached only through a pattern method's return value.
            var pat = getRand(5);

            // Trace: pat 3 runs hogeTanjyun1(sb, 0), which may return 9; case 9 maps it to 4,
            // whose call with t == 1 always returns -1, so at most two pattern calls fill one
            // sentence.
            while (pat != -1)
            {
                switch (pat)
                {
                    case 0:
                        pat = hogeDearu(sb);
                        break;
                    case 1:
                        pat = hogeShyushoku(sb);
                        break;
                    case 2:
                        pat = hogeOsuru(sb);
                        break;
                    case 3:
                        pat = hogeTanjyun1(sb, 0);
                        break;
                    case 4:
                        pat = hogeTanjyun1(sb, 1);
                        break;
                    case 9:
                        pat = 4;
                        break;
                }
            }

            // The whole builder is printed once, after the loop ends.
            mForm.texprintln1(sb.ToString());
        }

        /// <summary>
        /// t picks the predicate list: 0 reads key 9, 1 reads key 8.
        /// </summary>
        private int hogeTanjyun1(StringBuilder sb, int t)
        {
            var todokeDic = wordDic[9];
            if (t == 1)
                todokeDic = wordDic[8];
            var iShyugo = shyugo[getRand(shyugo.Length)];
            var shyugoDic = wordDic[iShyugo];
            sb.Append(shyugoDic[getRand(shyugoDic.Count)]);
            sb.Append(waga[getRand(waga.Length)]);
            sb.Append(todokeDic[getRand(todokeDic.Count)]);
            // The test covers the whole builder, so it sees the end of the predicate just
            // appended.
            if (sb.ToString().EndsWith("の") || sb.ToString().EndsWith("な"))
            {
                iShyugo = shyugo[getRand(shyugo.Length)];
                shyugoDic = wordDic[iShyugo];
                sb.Append(shyugoDic[getRand(shyugoDic.Count)]);
            }
            // One draw picks the conjunction, then the method returns 9 and the sentence continues.
            if (t == 0 && getRand(2) == 1)
            {
                var setsuzoku = getRand(3);
                if (setsuzoku == 0)
                    sb.Append("が、");
                else if (setsuzoku == 1)
                    sb.Append("、しかし");
                else if (setsuzoku == 2)
                    sb.Append("、そして");
                return  9;
            }
            return -1;
        }

        private int hogeOsuru(StringBuilder sb)
        {
            var todokeDic = wordDic[8];
            var shyuSikenDic = wordDic[9];
            var jyotaishi = wordDic[12];
            // Values 0, 1 and 2 of ten give a 3-in-10 chance of a leading pronoun and particle.
            if (getRand(10) < 3)
            {
                sb.Append(daimeshi[getRand(daimeshi.Length)]);
                sb.Append(waga[getRand(waga.Length)]);
            }
            var iShyugo = shyugo[getRand(shyugo.Length)];
            var shyugoDic = wordDic[iShyugo];
            // Both coin flips are drawn before any append; bb gates a key-9 word before the
            // subject, bb2 a key-12 word after the particle.
            int bb = getRand(2);
            int bb2 = getRand(2);
            
            if (bb == 1)
                sb.Append(shyuSikenDic[getRand(shyuSikenDic.Count)]);
            sb.Append(shyugoDic[getRand(shyugoDic.Count)]);
            sb.Append(jyoshi[getRand(jyoshi.Length)]);

            if(bb2 == 1)
                sb.Append(jyotaishi[getRand(jyotaishi.Count)]);

            var todokeStr = todokeDic[getRand(todokeDic.Count)];
            // Half the time the final key-8 word is rewritten into its past-tense ending.
            if(getRand(2) == 1)
              todokeStr = convToKakokei(todokeStr);
            sb.Append(todokeStr);
            return -1;
        }

        /// <summary>
        /// Keys on the last two characters and returns a new string; for example 始める ends in め+る,
        /// drops one character and gains た to give 始めた, and 読む gives 読んだ.
        /// </summary>
        private string convToKakokei(String str) {
            StringBuilder sb = new StringBuilder();
            char[] cs = str.ToCharArray();
            char c1, c2;
            // Inputs shorter than two characters are returned unchanged.
            if (cs.Length < 2)
                return str;

            c1 = cs[cs.Length - 1];
            c2 = cs[cs.Length - 2];

            // Order matters: every る ending with a listed second-to-last character is tested
            // before the generic る rule, which would otherwise give 食べる the ending った.
            if ((c2 == 'き' || c2 == 'え'|| c2 == 'め') && c1 == 'る') {
                convert(cs, sb, "た");
            }else if ((c2 == 'れ' || c2 == 'け') && c1 == 'る') {
                convert(cs, sb, "た");
            } else if ((c2 == 'た' || c2 == 'く') && c1 == 'す') {
                convert(cs, sb, "した");
            } else if (c2 == 'す' && c1 == 'る') {
                convert(cs, sb, "した", 2);
            } else if (c2 == 'ず' && c1 == 'る') {
                convert(cs, sb, "じた", 2);
            } else if ((c2 == 'ぜ' || c2 == 'じ') && c1 == 'る' ) {
                convert(cs, sb, "た");
            } else if (c2 == 'ま' && c1 == 'る') {
                convert(cs, sb, "った");
            } else if ((c2 == 'て' || c2 == 'せ' || c2 == 'べ' || c2 == 'み') && c1 == 'る') {
                convert(cs, sb, "た");
            } else if ((c1 == 'つ' || c1 == 'る' || c1 == 'う' || c1 == 'り') ) {
                convert(cs, sb, "った");
            } else if (c1 == 'す') {
                convert(cs, sb, "した");
            } else if (c1 == 'む') {
                convert(cs, sb, "んだ");
            } else if (c1 == 'く') {
                convert(cs, sb, "いた");
            } else if (c1 == 'ぐ') {
                convert(cs, sb, "いだ");
            }

            // An empty builder means no rule matched, and the input is returned unchanged.
            if(sb.Length > 0)
                return sb.ToString();
            return str;
        }

        /// <summary>
        /// Copies every character except the last d, then appends gobi; when d is at least the
        /// length, only gobi remains.
        /// </summary>
        private void convert(char[] cs, StringBuilder sb, String gobi, int d) {
            for (var i = 0; i < cs.Length - d; i++) {
                sb.Append(cs[i]);
            }
            sb.Append(gobi);
        }

        /// <summary>
        /// Same as the four-argument overload with d fixed at 1.
        /// </summary>
        private void convert(char[] cs, StringBuilder sb, String gobi) {
            for (var i = 0; i < cs.Length-1; i++) {
                sb.Append(cs[i]);
            }
            sb.Append(gobi);
        }

        private int hogeShyushoku(StringBuilder sb)
        {
           var todokeDic = wordDic[9];
            var iShyugo = shyugo[getRand(shyugo.Length)];
            var shyugoDic = wordDic[iShyugo];
            int bb2;
            if(getRand(10) < 3)
            {
                sb.Append(daimeshi[getRand(daimeshi.Length)]);
                sb.Append(waga[getRand(waga.Length)]);
            }
            bb2 = getRand(2);
            // 0 builds a key-9 word, subject and copula; 1 builds subject, particle and key-9
            // word.
            if (bb2 == 0)
            {
                sb.Append(todokeDic[getRand(todokeDic.Count)]);
                sb.Append(shyugoDic[getRand(shyugoDic.Count)]);
                sb.Append(daDearu[getRand(daDearu.Length)]);
            }
            else if (bb2 == 1)
            {
                sb.Append(shyugoDic[getRand(shyugoDic.Count)]);
                sb.Append(waga[getRand(waga.Length)]);
                sb.Append(todokeDic[getRand(todokeDic.Count)]);
            }
            // A trailing の or な gets a noun from the same subject list appended.
            if (sb.ToString().EndsWith("の") || sb.ToString().EndsWith("な"))
            {
                // Reached only after the bb2 == 1 branch, because the other branch leaves the
                // builder ending in だ or である.
                sb.Append(shyugoDic[getRand(shyugoDic.Count)]);
            }
            return -1;
        }

        private int hogeDearu(StringBuilder sb)
        {
            int iShyugo = shyugo[getRand(shyugo.Length)];
            var shyugoDic = wordDic[iShyugo];
            // 0 gives noun plus copula; 1 adds subject and particle first; 2 adds a two-word
            // subject joined by の unless the first word ends in る.
            var pat = getRand(3);
            if(pat == 1)
            {
                sb.Append(shyugoDic[getRand(shyugoDic.Count)]);
                sb.Append(waga[getRand(waga.Length)]);
            }
            else if (pat == 2)
            {
                var sshyu = shyugoDic[getRand(shyugoDic.Count)];
                sb.Append(sshyu);
                if (!sshyu.EndsWith("る"))
                    sb.Append("の");
                iShyugo = shyugo[getRand(shyugo.Length)];
                // The second subject word and the final noun are both drawn from this freshly
                // chosen list.
                shyugoDic = wordDic[iShyugo];
                sb.Append(shyugoDic[getRand(shyugoDic.Count)]);
                sb.Append(waga[getRand(waga.Length)]);
            }
            else
            {
                // Redraws the list key, so the final noun's list is independent of the one drawn
                // above.
                iShyugo = shyugo[getRand(shyugo.Length)];
                shyugoDic = wordDic[iShyugo];
            }
            
            sb.Append(shyugoDic[getRand(shyugoDic.Count)]);
            sb.Append(daDearu[getRand(daDearu.Length)]);
            return -1;
        }

        /// <summary>
        /// Returns 0 to b-1; for an empty list Count is 0, Next(0) returns 0, and indexing that
        /// list then throws.
        /// </summary>
        private int getRand(int b)
        {
            return rand.Next(b);
        }

        public void setWordDic(Dictionary<int, List<string>> dic)
        {
            wordDic = dic;
        }

        public void setMainForm(MainForm mf)
        {
            mForm = mf;
        }
    }
}
