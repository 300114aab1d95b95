/*
 * Mines partial periodic patterns from a text file. Each non-blank line is one time point of
 * comma-separated integer items, optionally wrapped in braces, and every mlen consecutive lines
 * form one segment. Execute sends Console output to a file under path, then startProcess resets
 * the shared fields, reads the period length and support percentage, and calls createPSD.
 * createPSD turns the lines into dSeg keys (position, item, segment) and collects frequent single
 * items in dF1. The checked radio button picks one miner: PRA, PPA, PFPA and Apriori append to the
 * shared subpat buffer, which createPattern prints with one slot per position, while MSA builds
 * and counts its own tree in treeCMax.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
using System.Drawing;

namespace PartialPeriodic
{
    public partial class FormPRA : Form
    {
        # region 全域變數
        /// <summary>
        /// Only its Length is read: MaxSubMain sizes the wst candidate array as Item.Length * mlen.
        /// </summary>
        public char[] Item = new Char[aItemCnt];
        /// <summary>
        /// Indexed directly by item value in MaxSubMain, so an item value of aItemCnt or more
        /// throws IndexOutOfRangeException there.
        /// </summary>
        public int[] ItemCnt = new int[aItemCnt];
        /// <summary>
        /// Shared size for Item and ItemCnt; as a const it can be used by the field initializers
        /// above it.
        /// </summary>
        const int aItemCnt = 10000;
        /// <summary>
        /// Period length, the number of consecutive non-blank lines in one segment. startProcess
        /// parses it with TryParse, so unparsable text leaves 0, and createPSD then divides by zero
        /// when computing a position.
        /// </summary>
        public int mlen;
        /// <summary>
        /// Minimum support as a percentage of segments, e.g. 30 means 30 %; createPSD turns it into
        /// the absolute count min_sup, and MaxSubMain into MinSup.
        /// </summary>
        public double msup;
        /// <summary>
        /// Running total of candidates examined by the miners; startProcess prints it for every
        /// algorithm except MSA.
        /// </summary>
        public int candcnt;
        public double minW=99;
        public double maxW;
        /// <summary>
        /// Raw input lines read by startProcess and walked by createPSD; MaxSubMain reads the file
        /// again into its own local array.
        /// </summary>
        public string[] lines;
        /// <summary>
        /// Number of filled entries in smissLink; MaxSubMain resets it before building the tree.
        /// </summary>
        private int smissCnt;                               //non-liked Max 的個數
        /// <summary>
        /// Number of MSA tree nodes whose accumulated count reaches MinSup, raised in CalcCount and
        /// CalcRecursive.
        /// </summary>
        private int freqCnt;                                //大於支持度的Pattern個數

        /// <summary>
        /// Pairs a node text (missParent) with a pattern text (missChild) that GetMissing generated
        /// from that node but found already present elsewhere in treeCMax; CalcRecursive later adds
        /// the parent's own count to that child.
        /// </summary>
        private struct missLink                            //non-liked Max 的儲存點
       {
           public string missParent;
           public string missChild;
       }
        /// <summary>
        /// Fixed capacity of one million links; only the first smissCnt entries are meaningful.
        /// </summary>
        missLink[] smissLink = new missLink[1000000];       //non-liked Max 的儲存variable

        /// <summary>
        /// Result of FindByText: fReturn tells whether a node with the text exists, and fNode is
        /// the first such node in depth-first order, or null.
        /// </summary>
        private struct findInfo                            //查詢Node是否存在的return值
        {
            public bool fReturn;
            public TreeNode fNode;
        }

        /// <summary>
        /// One entry per item occurrence. The key is a two-digit position, a three-digit item and
        /// the segment number, and the value is the segment number: item 3 on the first line of
        /// segment 12 gives key "0100312" with value 12. The first five characters identify an item
        /// at its position, and the miners expect entries of one segment to come out together, in
        /// the order they were added.
        /// </summary>
        private Dictionary<string, int> dSeg = new Dictionary<string, int>();
        //存放split segment 的集合

        private Dictionary<string, double> dF1 = new Dictionary<string, double>();
        //存放candidate 1 的集合Dictionary

        private Dictionary<string, double> dPath = new Dictionary<string, double>();
        //存放FP-Tree從節點至Root的path

        private struct SubPattern                            //存放子樣式的集合
        {
            /// <summary>
            /// Comma-joined five-character keys such as "01003,03015"; createPattern lays them out
            /// by position.
            /// </summary>
            public string tItem;
            /// <summary>
            /// Support count of the pattern in segments; for PFPA it is a summed tree-node count.
            /// </summary>
            public double tCount;
        }
        /// <summary>
        /// Shared result buffer of the PRA, PPA, PFPA and Apriori miners, with room for 100000
        /// entries; createPattern prints entries 0 to subpatcnt-1.
        /// </summary>
        private SubPattern[] subpat = new SubPattern[100000];   //存放子樣式

        /// <summary>
        /// Reset to 0 at the start of each run; every miner writes at subpat[subpatcnt] and then
        /// increments it.
        /// </summary>
        private int subpatcnt;           //存放子樣式的個數
        private int segno;               //週期數 或 segment 數

        /// <summary>
        /// Absolute threshold msup / 100 * segno, set in createPSD and compared with segment
        /// counts. It is not rounded, so 30 % of 7 segments gives 2.1 and a count needs 3 to pass.
        /// </summary>
        private double min_sup;

        /// <summary>
        /// Joined by plain string concatenation with both the input and output file names, so it
        /// must keep its trailing backslash.
        /// </summary>
        string path = "c:\\temp\\";

        # endregion

        /// <summary>
        /// Only builds the controls; all run state is reset in startProcess instead.
        /// </summary>
        public FormPRA()
        {            
            InitializeComponent();
        }

        #region 執行
        /// <summary>
        /// Redirects Console to path + txtOutFN while the run executes, so every Console.WriteLine
        /// in the miners lands in that file. btnResult is enabled again only if startProcess
        /// returns without throwing; otherwise it stays disabled and the status keeps showing
        /// Running.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {            
            using (StreamWriter w = new StreamWriter(path + txtOutFN.Text))
            {
                Console.SetOut(w);
                btnResult.Enabled = false;
                lblStatus.Text = "Running....";
                startProcess();
                lblStatus.Text += "  ==> Done ! See " + txtOutFN.Text;
                btnResult.Enabled = true;
            }
        }

        /// <summary>
        /// Runs one mining pass: resets shared state, reads parameters and input, builds dSeg and
        /// dF1, runs the chosen miner, and prints the patterns, elapsed time and heap difference.
        /// </summary>
        private void startProcess()
        {
            // Clearing is needed because these fields survive between clicks of Execute; stale
            // entries would otherwise be printed again or make dictionary Add calls throw on
            // repeated keys.
            Array.Clear(subpat, 0, subpat.Length);
            subpatcnt = 0;
            dF1.Clear();
            dSeg.Clear();
            dPath.Clear();
            candcnt = 0;
            segno = 0;

            // TryParse leaves 0 on bad text: msup 0 lets every item through, and mlen 0 makes
            // createPSD divide by zero.
            double.TryParse(textMinConf.Text, out msup);                    //Min Patern_support
            int.TryParse(textPatLen.Text, out mlen);                        //Pattern Length
            
            // ReadAllLines throws when the name chosen in cbxInputFN does not exist under path,
            // which ends the run before any mining starts.
            lines = System.IO.File.ReadAllLines(path + cbxInputFN.Text);

            Console.WriteLine("=========================================");
            Console.WriteLine("Period Length is :" + mlen);
            Console.WriteLine("Min_support :" + msup + "%");
            Console.WriteLine("Input filename: " + path + cbxInputFN.Text);
            Console.WriteLine("Output filename: " + path + txtOutFN.Text);

            DateTime startTime = DateTime.Now;
            // GetTotalMemory(true) forces a collection first, so the difference printed at the end
            // measures what is still reachable after the run.
            long bf = GC.GetTotalMemory(true);
            
            //------------Phase One : Create F1 , Distinct Record-----------------
            createPSD();

            Console.WriteLine("F-1 Count: " + dF1.Count);

            // The radio buttons share panel1, so at most one branch runs; rbPRA is checked by
            // default.
            if (rbPRA.Checked)
            {
                Console.WriteLine("Algorithm is : " + rbPRA.Text);
                createPRAMain();
            }
            else if (rbPreifx.Checked)
            {
                Console.WriteLine("Algorithm is : " + rbPreifx.Text);
                createTMain();
            }
            else if (rbFP.Checked)
            {
                Console.WriteLine("Algorithm is : " + rbFP.Text);
                // Rebuilds F1 sorted by descending support. buildTree lays each segment's items
                // along a path in the order it enumerates this dictionary, which places more
                // frequent items nearer the root.
                Dictionary<string, double> dtempF1 = new Dictionary<string, double>();
                var sortF1 = dF1.OrderByDescending(pair => pair.Value);
                var listF1 = sortF1.ToList();
                foreach (var pair in listF1)
                {
                    // dF1 keys are already five characters, so Substring leaves them unchanged.
                    dtempF1.Add(pair.Key.Substring(0, 5), pair.Value);
                }

                // Top-level call with the designer's treeFP, all dSeg entries as records and an
                // empty suffix. The empty suffix keeps single items out of the results, and the
                // tree's name makes buildTreeSub count 1 per segment.
                FPCondMain(this.treeFP, dSeg, dtempF1, "");

            }
            else if (rbApriori.Checked)
            {
                Console.WriteLine("Algorithm is :" + rbApriori.Text);
                // Sorted keys let AprioriMain pair each key only with later ones that compare
                // greater.
                List<string> dApriori = dF1.Keys.ToList();
                dApriori.Sort();
                // startProcess passes chklen 2, and AprioriMain only recurses while chklen < 2, so
                // mining stops at pairs.
                AprioriMain(dApriori, 2);                   //先做2階
            }
            else if (rbMaxSub.Checked)
            {
                Console.WriteLine("Algorithm is :" + rbMaxSub.Text);
                // MaxSubMain rereads the file and msup and prints its own results; the
                // createPattern call below prints nothing for MSA because subpatcnt stays 0.
                MaxSubMain();
            }

            // Prints every recorded pattern from subpat as one slot per period position.
            createPattern();

            if (!rbMaxSub.Checked)
            {
                Console.WriteLine("The total patterns: " + subpatcnt);                            //Result subpatten 個數(含所有子樣式)
                Console.WriteLine("Total Candidate Count : " + candcnt);        //總candidate的個
            }

            Console.WriteLine("-----------------------------------");
            
            DateTime endTime = DateTime.Now;
  
            Console.WriteLine("Start Time: " + startTime);
            Console.WriteLine("End Time: " + endTime);

            string MillSec = (endTime - startTime).TotalMilliseconds.ToString();     //結束時間 - 起始時間(毫秒)
            Console.WriteLine("Execute milliseconds: " + MillSec);            

            long af = GC.GetTotalMemory(true);
            Console.WriteLine("Memory Used: " + (af - bf));            
            Console.WriteLine("=========================================");
        }

        #region TF-P 

        /// <summary>
        /// For each frequent item, builds its suffix projection: every dSeg entry that follows one
        /// of the item's occurrences inside the same segment. inpscnt ends up as the number of
        /// segments that hold the item, since a position-item key occurs at most once per segment.
        /// </summary>
        public void createPRAMain()
        {
            foreach (var F1Key in dF1)
            {
                string mitem = F1Key.Key;

                Dictionary<string, int> dOp = new Dictionary<string, int>();        //Suffix
                int pos = 0;
                int inpscnt = 0;

                // pos starts at 0 and segment numbers start at 1, so nothing is collected before
                // the first occurrence of mitem. Entries before mitem inside a segment are also
                // left out. Example: keys 010031, 020151, 030071 and mitem 02015 give dOp =
                // {030071: 1} and inpscnt 1.
                foreach (var op in dSeg)
                {                    
                    // Only the position-item part of the key is compared; the segment number comes
                    // from op.Value.
                    string mPre = op.Key.Substring(0, 5);

                    if (mPre == mitem)
                    {
                        pos = op.Value;
                        inpscnt++;
                    }
                    else if (pos == op.Value)
                    {
                        dOp.Add(op.Key, pos);
                    }
                }


                string mPrefix = mitem;
                int level = 1;
                // A fresh dictionary per F1 item, so counts from one item's suffix never reach
                // another's; level 1 makes createPRAPrefix fill it from scratch.
                Dictionary<string, double> dFchk = new Dictionary<string, double>();
                createPRAPrefix(dOp, mPrefix, dFchk, level, inpscnt);
            }
        }

        /// <summary>
        /// Extends mPrefix by one frequent item. dOpdata holds the entries after the prefix's last
        /// item in each supporting segment, and inpscnt the number of those segments. level has
        /// already been raised when the recursion test runs, so only level-1 calls recurse and
        /// every recorded pattern joins exactly two items.
        /// </summary>
        private void createPRAPrefix(Dictionary<string, int> dOpdata, string mPrefix, Dictionary<string, double> dFchk, int level, int inpscnt)
        {
            //如果為長度 > 2 且 符合最小支持度 才可有子樣式可用
            if (level > 1 && inpscnt >= min_sup)
            {
                //取得Prefix中不同的(,)的個數 
                string pattern = "(,)";
                string input = mPrefix;
                Regex rg = new Regex(pattern);
                // The capturing group keeps each comma as its own array element, which the loop
                // below skips. The count limit input.Length is never below the number of pieces.
                string[] eSplit = rg.Split(input, input.Length);
                double InLen = 0;
                int Symbolcnt = 0;         //紀錄Symbol的個數
                for (int i = 0; i < eSplit.Length; i++)
                {
                    if (eSplit[i] != ",")
                    {
                        Symbolcnt++;
                        InLen ++;
                    }
                }                 //Candidate的長度
                // Symbolcnt and InLen grow together, so their ratio is 1 for any non-empty prefix
                // and inLen equals inpscnt. "01003,02007" splits into 01003, ",", 02007, giving
                // 2/2 * inpscnt.
                double inLen = (InLen / Symbolcnt) * inpscnt;        //Prefix的實際長度  = Prefix 中不同(,)的個數

                if (inLen >= min_sup)
                {
                    // Appends to the shared result buffer at the next free slot.
                    subpat[subpatcnt].tItem = mPrefix;
                    subpat[subpatcnt].tCount = inLen;
                    subpatcnt++;
                }
            }

            // At level 1 dFchk starts empty and counts every item in the suffix. At level 2 it is
            // the parent's dCand, which holds only the parent's frequent items, so other items are
            // ignored.
            foreach (var k in dOpdata)
            {
                // Cutting off the segment number makes the count per position-item, i.e. the
                // number of segments where that item follows the prefix.
                string strKey = k.Key.Substring(0, 5);
                if (dFchk.ContainsKey(strKey))
                {
                    dFchk[strKey] = (dFchk[strKey] + 1);     //記錄項目起始數字大於1
                }
                else if (level == 1)                        //只有在Level = 1 要Create一次 , 目的是用於知道Level =1 子項目則候選集中是否就只有自己
                {
                    dFchk.Add(strKey, 1);
                }
            }

            level++;
            // Each distinct suffix item counted at this level counts as one candidate.
            candcnt += dFchk.Count;

            // dCand is created once here and handed to every child call, so counts added by one
            // child are still there when the next sibling runs.
            Dictionary<string, double> dCand = new Dictionary<string, double>();
            foreach (var sf in dFchk)
            {
                // Keys start at 0, so a child adds only the occurrences found in its own suffix.
                if (sf.Value >= min_sup)
                {
                    dCand.Add(sf.Key, 0);
                }
            }

            foreach (var f in dFchk)                     //一個一個往下接下一個pattern
            {
                if (f.Value >= min_sup)                //判斷這個Pattern是否符合Support
                {
                    string newkey = f.Key;                //新接上的item
                    string strPre = mPrefix + "," + newkey;    //新的Prefix(就是以newkey為開頭的那個Prefix)

                    int pos = 0;                      //初始化前item的segment值
                    Dictionary<string, int> dOp = new Dictionary<string, int>();
                    inpscnt = 0;    //可輸入的suffix 數量

                    // Counts the segments where newkey follows the prefix and keeps, as the
                    // child's suffix, later entries of those segments whose item was frequent
                    // here. Every key in dOpdata is present in dFchk at both levels, so the
                    // indexer does not miss.
                    foreach (var f2 in dOpdata)
                    {
                        //Suffix : key/value = 週期+項目Symbol/週期segno)
                        string strPre2 = f2.Key.Substring(0, 5);

                        if (strPre2 == newkey)
                        {
                            pos = f2.Value;
                            inpscnt++;    //以newkey為開頭要算上自己
                        }
                        else if (pos == f2.Value && dFchk[strPre2] >= min_sup)
                        {
                            dOp.Add(f2.Key, pos);
                        }
                    }
                    //如果有建出可以用的Suffix及沒超過分析長度 才向下執行
                    if (inpscnt >= min_sup && level <= 2)
                    {
                        createPRAPrefix(dOp, strPre, dCand, level, inpscnt);
                    }

                }
            }
                    
        }

        #endregion

        #region T-P 

        /// <summary>
        /// Same projection as createPRAMain, but createTPrefix recounts its suffix items at every
        /// level instead of sharing a candidate dictionary between siblings.
        /// </summary>
        public void createTMain()
        {
            foreach (var F1Key in dF1)
            {
                string mitem = F1Key.Key;

                Dictionary<string, int> dOp = new Dictionary<string, int>();        //Suffix

                int pos = 0;
                int inpscnt = 0;

                foreach (var op in dSeg)
                {                    
                    string mPre = op.Key.Substring(0, 5);

                    if (mPre == mitem)
                    {
                        pos = op.Value;
                        inpscnt++;
                    }
                    else if (pos == op.Value)
                    {
                        dOp.Add(op.Key, pos);
                    }
                }

                string mPrefix = mitem;
                int level = 1;
                createTPrefix(dOp, mPrefix, level, inpscnt);
            }
        }

        /// <summary>
        /// Differs from createPRAPrefix in two ways: dFchk is rebuilt from dOpdata on every call,
        /// and the child suffix keeps entries whatever their frequency.
        /// </summary>
        private void createTPrefix(Dictionary<string, int> dOpdata, string mPrefix, int level, int inpscnt)
        {
            //如果為長度 > 2 且 符合最小支持度 才可有子樣式可用
            if (level > 1 && inpscnt >= min_sup)
            {
                //取得Prefix中不同的(,)的個數 
                string pattern = "(,)";
                string input = mPrefix;
                Regex rg = new Regex(pattern);
                string[] eSplit = rg.Split(input, input.Length);

                double InLen = 0;
                int Symbolcnt = 0;         //紀錄Symbol的個數
                for (int i = 0; i < eSplit.Length; i++)
                {
                    if (eSplit[i] != ",")
                    {
                        Symbolcnt += 1;
                        InLen += 1;
                    }
                }  //Candidate的長度

                // As in createPRAPrefix, the ratio is 1, so the recorded count is inpscnt.
                double inLen = (InLen / Symbolcnt) * inpscnt;        //Prefix的實際長度  = Prefix 中不同(,)的個數

                if (inLen >= min_sup)
                {
                    subpat[subpatcnt].tItem = mPrefix;
                    subpat[subpatcnt].tCount = inLen;
                    subpatcnt++;
                }
            }
            level++;
            // Counts, per position-item key, how many suffix entries carry it; with one occurrence
            // per segment that is the number of segments where the item follows the prefix.
            Dictionary<string, double> dFchk = new Dictionary<string, double>(); //暫存ClusterItem及Pre/Post後的項目起始支持度
            Dictionary<string, string> dNewF1 = new Dictionary<string, string>();
            foreach (var k in dOpdata)
            {
                string strKey = k.Key.Substring(0, 5);

                if (dFchk.ContainsKey(strKey))
                {
                    dFchk[strKey] = (dFchk[strKey] + 1);     //記錄項目起始數字大於1
                }
                else
                {
                    dFchk.Add(strKey, 1);
                }
            }
            // Every distinct suffix item is counted as a candidate, frequent or not.
            candcnt += dFchk.Count;

            foreach (var sf in dFchk)
            {
                if (sf.Value >= min_sup)                //判斷這個Pattern是否符合Support
                {
                    string newkey = sf.Key;                //新接上的item
                    string strPre = mPrefix + "," + newkey;    //新的Prefix(就是以newkey為開頭的那個Prefix)

                    int pos = 0;                      //初始化前item的segment值
                    Dictionary<string, int> dOp = new Dictionary<string, int>();
                    inpscnt = 0;    //可輸入的suffix 數量

                    // pos keeps the segment of the latest newkey occurrence, so entries after
                    // newkey in that segment form the child's suffix. Example: suffix 020151,
                    // 030071 and newkey 02015 give the child suffix {030071}.
                    foreach (var f in dOpdata)
                    {                        
                        string strPre2 = f.Key.Substring(0, 5);

                        if (strPre2 == newkey)
                        {
                            pos = f.Value;
                            inpscnt++;    //以newkey為開頭要算上自己
                        }
                        else if (pos == f.Value)
                        {
                            dOp.Add(f.Key, pos);
                        }
                    }
                    //如果有建出可以用的Suffix(長度由現在增加1=inputCnt及沒超過分析長度 才向下執行
                    if (inpscnt >= min_sup && level <= 2)
                    {
                        createTPrefix(dOp, strPre, level, inpscnt);
                    }

                }
            }
        }


        #endregion

        /// <summary> 
        /// 完成Pattern的組合及計數
        /// </summary>
        /// <returns></returns>
        private void createPattern()
        {
            // Lays each recorded pattern out with one slot per position. Example with mlen 4:
            // "01003,03015" sets slot 1 to '3' and slot 3 to '15', printed as '3'*'15'*.
            for (int sno = 0; sno < subpatcnt; sno++)
            {
                // Index 0 is left empty so the two-digit positions 01 to mlen index the array
                // directly.
                string[] pattern = new string[mlen + 1];                    //有幾個segment
                string pattern2 = "(,)";             //將candidate切割符號
                string input2 = subpat[sno].tItem;
                Regex rg2 = new Regex(pattern2);
                string[] segSplit = rg2.Split(input2, input2.Length);

                for (int i = 0; i < segSplit.Length; i++)
                {
                    // Skips the "," elements kept by the split; real keys are five characters
                    // long.
                    if (segSplit[i].Length > 3)
                    {
                        // Position is the first two digits and the item the next three; int.Parse
                        // drops leading zeros, so 003 is printed as 3.
                        int pre = int.Parse(segSplit[i].Substring(0, 2));                   //取前兩碼為週期 , 存入location

                        int end = int.Parse(segSplit[i].Substring(2, 3));                   //取後三碼為 item set , 存入Item

                        if (pattern[pre] == null)                                           //如果该週期var是空值
                        {
                            pattern[pre] = "'" + end + "'";                              //把該週期Var的值放進去
                        }
                        else
                        {
                            // Several items at one position share a slot, separated by commas.
                            pattern[pre] = pattern[pre] + ",'" + end + "'";             //把該週期Var後串的值放進去
                        }
                    }
                }


                string strPattern = "";
                for (int i = 1; i <= mlen; i++)   //item 有 m 個 , i = 1 to m
                {
                    if (pattern[i] == null)       //如果該週期var訂值 = 空  則先 =*
                    {
                        pattern[i] = "*";
                    }
                    strPattern += pattern[i];
                }

                double pSup = subpat[sno].tCount;
                // Support is relative to all segments: a count of 3 in 10 segments prints 30%.
                double pSupPer = (pSup / segno) * 100;
                pSupPer = Math.Round(pSupPer, 2);
                Console.WriteLine(strPattern + " , count: " + String.Format("{0:##0.00}", subpat[sno].tCount) + ", Support =" + pSupPer + "%");        //顯示最長的Pattern
            }
        }

        /// <summary> 
        /// 此Function目的在把資料切割成Pattern模式並建立Table : dSeg
        /// sample : Table裡的Key、Value形式為
        ///1 002 1 ； 造成的原因為原始：1 002；再加上週期及K
        ///1  001 2 ； 造成的原因為原始：1   001；再加上週期及K
        /// </summary>
        /// <returns></returns>
        private void createPSD()
        {
            // Counts non-blank lines only, so blank lines shift neither positions nor segments.
            int records = 0;                               //string[] lines裡的序數
            string strNewKey = "";                         //暫存新組合的週期、Segment值
            // For each position-item key, the number of segments that contain it.
            Dictionary<string, int> dFchk = new Dictionary<string, int>();    //暫存ClusterItem 及 支持度
            Dictionary<string, string> dNewF1 = new Dictionary<string, string>();
            // For each position-item key, a comma-separated list of the segment numbers holding
            // it.
            Dictionary<string, string> dF1PreRec = new Dictionary<string, string>(); //暫存ClusterItem及所在PreSc

            string item = "";
            foreach (string input in lines)
            {
                if (input == "")       //空行不是時間點
                    continue;
                string input2 = input;
                // A line starting with { loses its first and last characters, so "{3,15}" reads
                // like "3,15"; the last character is dropped whatever it is.
                if (input[0].ToString() == "{")
                {
                    input2 = input.Substring(1, input.Length - 2);
                }

                int inputDat = 0;      //odd
                int sint = 0;          //一個Segment的Int value
                // Position within the period, 1 to mlen. With mlen 4 the fifth non-blank line
                // (records 4) gets loc 1 and opens segment 2.
                int loc = records % mlen + 1; //第一維,週期數, 1 to mlen
                if (loc == 1)          //每凑滿週期數，segment應該也要加1，因為第一週期總是從1開始
                {
                    segno += 1;
                }
                int pos = -1;
                // Peels off one comma-separated item per pass. A non-integer item, including the
                // empty one produced by "3,,5" or a trailing comma, makes int.Parse throw
                // FormatException.
                while (true)
                {
                    //找到第一個','的位置
                    sint += 1;
                    pos = input2.IndexOf(",");
                    
                    if (pos >= 0) //表示在字串中找到','
                    {
                        //取得前i-k個字串
                        item = input2.Substring(0, pos);
                    }
                    else
                    {
                        item = input2.Substring(0);
                    }
                        
                    inputDat = int.Parse(item);
                    //把每筆Seg存入dSeg ( 1,000=[1] 001       [2] 2 )
                    string inputDat2 = String.Format("{0:000}", inputDat);
                    if (!rbMaxSub.Checked && (inputDat2.Length > 3 || loc > 99))     //Key只有2碼週期及3碼item , MSA不用此Key
                        throw new FormatException("Item " + item + " at position " + loc + " does not fit the key (items 0-999, positions 1-99)");
                    // Example: loc 2, item 7 and segno 3 give "020073". The segment number is
                    // appended without padding, so only the first five characters are read as
                    // position and item. The same item twice on one line gives the same key, and
                    // dSeg.Add then throws ArgumentException.
                    strNewKey = String.Format("{0:00}", loc) + inputDat2 + segno.ToString();
                    //最後連結segno , 此目的是為了轉換Seg值與Segment值為不同資料欄位
                    dSeg.Add(strNewKey, segno);

                    // pos is -1 after the last item, which ends the loop; a leading comma never
                    // gets this far because the empty item fails to parse first.
                    if (pos >= 0)  //找到','
                    {
                        input2 = input2.Substring(pos + 1);
                    }
                    if (pos <= 0)  //沒找到','
                    {
                        break;
                    }
                }
                records += 1;
            }

            //---------(以下由dSeg 萃取F1至dF1)--------------
            //將所有item做出頻度統計，且將數值開頭一致者列入暫存集合
            foreach (var dseg in dSeg)
            {
                // Dropping the segment number counts, per position-item key, the segments in which
                // it appears.
                string temp = dseg.Key.Substring(0, 5);

                if (dFchk.ContainsKey(temp))
                {
                    dFchk[temp] = (dFchk[temp] + 1);     //記錄項目起始數字大於1
                    dF1PreRec[temp] = dF1PreRec[temp] + "," + dseg.Value.ToString();
                }
                else
                {
                    dFchk.Add(temp, 1);
                    dF1PreRec[temp] = dseg.Value.ToString();
                }
            }
            //計算 Support
            min_sup = (msup / 100) * segno;

            //萃取符合支持度的項目
            foreach (var f in dFchk)
            {
                // Example: msup 30 and segno 10 give min_sup 3. A key found in 3 segments enters
                // dF1 with value 3, and one found in 2 segments is dropped.
                if (f.Value >= min_sup)
                {                   
                    //將此Cluster Item及Seg值存至dSeg
                    dF1.Add(f.Key, f.Value);
                }
            }
        }

        /// <summary> 
        /// Apriori method
        /// </summary>
        /// <returns></returns>
        private void AprioriMain(List<string> LInput, int chklen)
        {
            // Joins each input set with a component of a later input set that sorts after the
            // set's last key. It then counts, through dSeg, the segments holding every key of each
            // candidate and records those reaching min_sup. Contains keeps Lcand free of repeated
            // candidates.
            List<string> Lcand = new List<string>();

            int i;
            string Linp;
            int pInp;    //抓Linput的最後一次出現逗號的位置 , 留著接下一週期用的
            string sufStr;
            for (i = 0; i < LInput.Count; i++)
            {
                Linp = LInput[i];           //判斷smax為主的集合
                if (Linp != null)           //如果Linp不是null , 就抓Linput[i]的字串去比訂出所有可能性
                {
                    //取得原有key的最後一位週期及Segment
                    pInp = Linp.LastIndexOf(",");
                    string lInp = "";       //用於記錄是原本的集合最後一個週期及Segment
                    if (pInp >= 0)
                    {
                        lInp = Linp.Substring(pInp + 1);
                    }
                    else
                    {
                        lInp = Linp;
                    }

                    //取得下一個判斷Item
                    for (int j = i + 1; j < LInput.Count; j++)
                    {
                        //取得下一個key , 然後拆開該Key
                        //並判斷該Key第一碼是否大於原本集合的最後一碼 , 如果是  則加上新的candidate門檻值
                        string key = LInput[j];
                        string pattern = "(,)";
                        string input = key;
                        Regex rg = new Regex(pattern);
                        string[] eSplit = rg.Split(input, input.Length);

                        int idx = 0;                    //週期數
                        for (int a = 0; a < eSplit.Length; a++)
                        {
                            if (eSplit[a] != ",")
                            {
                                sufStr = eSplit[a];   //切割後的Suffix
                                idx += 1;

                                int Pre = 0;
                                int.TryParse(sufStr.Substring(0, 2), out Pre);          //週期區段確認
                                // A negative result means sufStr sorts after lInp; e.g. lInp
                                // "01003" and sufStr "02007" produce the candidate "01003,02007".
                                if (String.Compare(lInp, sufStr) < 0)           //判斷2個String的大小 <0是 , 在Nodedescendant代表成立
                                {
                                    string lAdd = Linp + "," + sufStr;

                                    if (!Lcand.Contains(lAdd))           //不存在Lcand則加入
                                    {
                                        Lcand.Add(lAdd);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            Console.WriteLine("Check Level: " + chklen + ", Candidate count: " + Lcand.Count);
            candcnt += Lcand.Count();

            //比對是否存在 , 準備frequent set -1的Key 及增加的support 值
            Dictionary<string, double> dChkAdd = new Dictionary<string, double>();    //準備增加的  中繼station            
            // dChkAdd and dLchk get the same increments, so both end up holding each candidate's
            // segment count.
            Dictionary<string, int> dLchk = new Dictionary<string, int>();            //確認Record的各週期值包函candidate的個數

            //在LInput加完最後full週期後 , 用逐項資料去檢查
            foreach (string lChecklist in Lcand)  //用新的lChecklist連串去判斷 , 取代為Lcand
            {

                // Holds the candidate's keys, one slot per level; a level-2 candidate has two.
                string[] lAlist = new string[chklen];                  //存放要判斷的item

                string pattern = "(,)";
                string input = lChecklist;
                Regex rg = new Regex(pattern);
                string[] eSplit = rg.Split(input, input.Length);
                int idx = 0;    //週期數
                for (int a = 0; a < eSplit.Length; a++)
                {
                    if (eSplit[a] != ",")
                    {
                        lAlist[idx] = eSplit[a];   //切割後的Suffix & Prefix
                        idx += 1;
                    }
                }

                //插入週期及確認每個週期的集合都兼含在record的週期集合缺少1樣 , 所以現先取出record的月份資料以供待會確認是否被包含
                string[] eCkeckData = new string[mlen * 4];                 //存放期間資料
                // eCkeckData buffers the dSeg keys of the current segment, with room for mlen * 4
                // of them; eCkeckCnt is how many are filled.
                int eCkeckCnt = 0;                                          //存放被切割的自串數量  
                int eQer = 0;       //目前的週期segno
                // Walks dSeg one segment at a time. While the segment number repeats, keys are
                // buffered; when it changes, the buffered segment is tested against the candidate
                // and the buffer restarts with the new key. eQer starts at 0, below every segment
                // number, so the first key triggers a test on the empty buffer, which cannot
                // match.
                foreach (var dgList in dSeg)
                {
                    if (eQer == dgList.Value)
                    {
                        eCkeckData[eCkeckCnt] = dgList.Key;        //存放要判斷的item
                        eCkeckCnt += 1;
                    }
                    else
                    {
                        int eQchk = 0;
                        // Counts candidate keys found in the buffered segment and stops at the
                        // first missing one; only a segment holding all idx keys makes eQchk equal
                        // idx.
                        for (int eQchk2 = 0; eQchk2 < chklen; eQchk2++)
                        {
                            bool bolLoopCkeck = false;     //判斷項目是否在集合中

                            for (int eData = 0; eData < eCkeckCnt; eData++)
                            {
                                string eChkD = eCkeckData[eData].Substring(0, 5);
                                if (eChkD == lAlist[eQchk2])
                                {
                                    bolLoopCkeck = true;
                                    int eChkC = int.Parse(eCkeckData[eData].Substring(5));
                                    eQchk += 1;
                                    break;
                                }
                            }
                            if (bolLoopCkeck == false)
                            {
                                break;
                            }
                        }
                        //檢查F1是否存在並記錄
                        if (eQchk == idx)
                        {
                            if (dChkAdd.ContainsKey(lChecklist))
                            {
                                dLchk[lChecklist] = dLchk[lChecklist] + 1;
                                dChkAdd[lChecklist] = dChkAdd[lChecklist] + 1;
                            }
                            else
                            {
                                dLchk.Add(lChecklist, 1);
                                dChkAdd.Add(lChecklist, 1);
                            }
                        }
                        // The key that changed the segment number starts the next buffer.
                        eQer = dgList.Value;
                        Array.Clear(eCkeckData, 0, eCkeckData.Length);
                        eCkeckData[0] = dgList.Key;
                        eCkeckCnt = 1;
                    }
                }
                //前一段只能判斷到(前)的倒數第二週期,此為倒數第一週期
                int eQchk4 = 0;
                for (int eQchk3 = 0; eQchk3 < chklen; eQchk3++)
                {
                    bool bolLoopQchk = false;     //判斷項目是否在集合中

                    for (int eData = 0; eData < eCkeckCnt; eData++)
                    {
                        string eChkD = eCkeckData[eData].Substring(0, 5);
                        if (eChkD == lAlist[eQchk3])
                        {
                            bolLoopQchk = true;
                            eQchk4 += 1;
                            break;
                        }
                    }
                    if (!bolLoopQchk)
                    {
                        break;
                    }
                }
                //檢查F1是否存在並記錄
                if (eQchk4 == idx)
                {
                    if (dChkAdd.ContainsKey(lChecklist))
                    {
                        dLchk[lChecklist] = dLchk[lChecklist] + 1;
                        dChkAdd[lChecklist] = dChkAdd[lChecklist] + 1;
                    }
                    else
                    {
                        dLchk.Add(lChecklist, 1);
                        dChkAdd.Add(lChecklist, 1);
                    }
                }
            }

            // Candidates that reach min_sup; they would seed the next level.
            List<string> dInput = new List<string>();

            //把符合最小門檻值(支持度)的加入下一步的判斷集合
            foreach (var chk in dChkAdd)
            {
                if (chk.Value >= min_sup && !dInput.Contains(chk.Key))
                {
                    dInput.Add(chk.Key);

                    #region 計算最後的Pattern Support值

                    string pattern = "(,)";
                    string input = chk.Key;
                    Regex rg = new Regex(pattern);
                    string[] eSplit = rg.Split(input, input.Length);

                    double InLen = 0;
                    int Symbolcnt = 0;         //紀錄Symbol的個數
                    for (int a = 0; a < eSplit.Length; a++)
                    {
                        if (eSplit[a] != ",")
                        {
                            Symbolcnt += 1;
                            InLen += 1;
                        }
                    }  //Candidate的長度

                    // The ratio is 1 as in the other miners, so the recorded count is the
                    // candidate's segment count from dLchk.
                    double iLen = (InLen / Symbolcnt) * dLchk[chk.Key];

                    if (iLen >= min_sup)
                    {
                        subpat[subpatcnt].tItem = chk.Key;
                        subpat[subpatcnt].tCount = iLen;
                        subpatcnt++;
                    }
                    #endregion
                }
            }
            //以前階段subpatten出現組合 , 將確定通過的值放入下面的try
            if (dInput.Count > 0 && chklen < 2)
            {
                // startProcess passes chklen 2, so the test above fails and this call is not made
                // from there.
                AprioriMain(dInput, chklen + 1);           //回到最前面再一次判斷直至檢查次數到達最長週期長度
            }
        }

        #region FPP 

        /// <summary>
        /// 用F-list or H-Table方式建立FPTree
        /// </summary>
        /// <param name="tv"></param>
        /// <param name="dtransRec"></param>
        /// <param name="dinpItem"></param>
        private void FPCondMain(TreeView tv , Dictionary<string,int> dtransRec , Dictionary<string,double> dinpItem , string postItem)
        {
            // Works in FP-growth style. It records the frequent items of dinpItem joined to the
            // suffix postItem and builds a prefix tree of dtransRec in tv. For each item it then
            // collects the paths above that item's nodes into a conditional item table (dchkF1)
            // and conditional records (dchkSeg), and either emits patterns from them directly or
            // recurses on a new tree.
            candcnt += dinpItem.Count;

            foreach (var items in dinpItem)
            {
                // Only recording is gated by support here; items below min_sup still go into the
                // tree and are still expanded further down.
                if (items.Value >= min_sup)                    //條件為大於F1組合表中的支持度
                {
                    #region 建立子樣式
                    string pattern2 = "(,)";             //將candidate切割符號
                    string input2 = items.Key;
                    Regex rg2 = new Regex(pattern2);
                    string[] segSplit = rg2.Split(input2, input2.Length);

                    double InLen = 0;
                    int Symbolcnt = 0;         //紀錄Symbol的個數
                    for (int a = 0; a < segSplit.Length; a++)
                    {
                        if (segSplit[a] != ",")
                        {
                            Symbolcnt += 1;
                            InLen += 1;
                        }
                    }  //Candidate的長度
                    // Keys here are single five-character items, so the ratio is 1 and iLen equals
                    // items.Value.
                    double iLen = (InLen / Symbolcnt) * items.Value;
                    // At the top level postItem is empty, so single items are not recorded.
                    if (iLen >= min_sup && postItem != "")                                          //僅條件大於門檻值
                    {
                        subpat[subpatcnt].tItem = postItem + "," + items.Key;
                        subpat[subpatcnt].tCount = iLen;
                        subpatcnt++;
                    }                    
                    #endregion
                }
            }

            // buildTree clears tv first, so the designer's treeFP ends up holding only the
            // top-level tree.
            buildTree(tv, dinpItem, dtransRec);

            foreach (var f in dinpItem)                     //一個一個往下接下一個Pattern
            {
                // A zero total means the item lies on no collected path, so there is no node to
                // expand.
                if (f.Value != 0)
                {
                    string newkey = f.Key;                //新接上的item

                    // dPath is shared field state and FindPathByText only adds to it, so it is
                    // cleared before each search.
                    dPath.Clear();
                    FindPathByText(tv, newkey);         //找到Item後,開始走迴圈從下至上,下至上的路徑都存在dPath

                    Dictionary<string, int> dchkSeg = new Dictionary<string, int>();
                    Dictionary<string, double> dchkF1 = new Dictionary<string, double>();

                    //先掃一次dinpItem , 產生出dchkF1準備做累加判斷支持度用
                    foreach (var f2 in dinpItem)
                    {
                        // dchkF1 starts with every item of this level at 0, in dinpItem order;
                        // that order is the one buildTree follows in the conditional tree.
                        string strPre2 = f2.Key.Substring(0, 5);

                        dchkF1.Add(strPre2,0);
                    }

                    int i = 0;
                    foreach (var fd in dPath)
                    {
                        // FullPath always begins with "Root", so the length test decides. Below
                        // the top level, a path made of Root and newkey alone (newkey length + 5
                        // characters) is skipped, while at the top level every path is accepted.
                        if (fd.Key != null && (fd.Key.IndexOf("Root") < 0 || fd.Key.Length > 6 + newkey.Length || postItem == ""))
                        {
                            // i numbers the accepted paths; it becomes part of each conditional
                            // record key, so buildTree treats each path as one record.
                            i++;
                            string ekeyitem;

                            int index = -1;
                            string key = fd.Key;
                            index = key.IndexOf("\\");
                            // Splits the path at backslashes, the TreeView's default separator.
                            // The final element, newkey itself, has no backslash after it and is
                            // left out, so only its ancestors below Root are collected;
                            // "Root\01003\02007" for newkey 02007 yields just 01003.
                            do
                            {
                                ekeyitem = key.Substring(0, index);

                                if (index > 0 && string.Compare(ekeyitem, "Root") != 0)
                                {
                                    // Key example 01003T2: item plus path number. buildTree reads
                                    // "T2" as the record id, and the value is the count of the
                                    // newkey node that ends the path.
                                    dchkSeg.Add(ekeyitem + "T" + i, (int)fd.Value);

                                    if (dchkF1.ContainsKey(ekeyitem))
                                    {
                                        // Each ancestor gains the count of the newkey node at the
                                        // end of the path, not its own count.
                                        dchkF1[ekeyitem] = dchkF1[ekeyitem] + fd.Value;   //週期內容物 覆蓋前一個週期數的值
                                    }
                                    else
                                    {
                                        dchkF1.Add(ekeyitem, fd.Value);
                                    }
                                }

                                //下一個item
                                key = key.Substring(index + 1);
                                index = key.IndexOf("\\");
                            } while (index > 0);
                        }
                    }
                    //確認dmitem是否小於2可以做產生結果了
                    if (i <= 1 || dchkSeg.Count <= 1)
                    {
                        // fpre accumulates earlier frequent ancestors so combined patterns are
                        // emitted too. Frequent ancestors A then B give A,newkey, then B,newkey
                        // and B,A,newkey, all carrying the later ancestor's count. The combined
                        // entries do not include postItem.
                        string fpre = "";
                        foreach (var a in dchkF1)
                        {
                            if (a.Value >= min_sup) //支持度必須再判斷一次
                            {
                                if (postItem != "")
                                {
                                    subpat[subpatcnt].tItem = a.Key + "," + newkey + "," + postItem;
                                }
                                else
                                {
                                    subpat[subpatcnt].tItem = a.Key + "," + newkey;
                                }
                                subpat[subpatcnt].tCount = a.Value;
                                subpatcnt++;

                                if (fpre != "")
                                {
                                    subpat[subpatcnt].tItem = a.Key + "," + fpre + "," + newkey;
                                    subpat[subpatcnt].tCount = a.Value;
                                    subpatcnt++;
                                    fpre = a.Key + "," + fpre;
                                }
                                else
                                {
                                    fpre = a.Key;
                                }
                            }
                        }

                    }
                    //往下一個item接下去判斷
                    else if (i > 1 || dchkSeg.Count > 1)    //如果項目表的項目個數 >1 , 子項目>1 即重建新樹
                    {
                        // The suffix passed down grows by postItem only when more than one path
                        // was collected.
                        if (i > 1 && postItem != "")
                        {
                            newkey = newkey + "," + postItem;
                        }
                        // The new TreeView has an empty Name, so buildTreeSub adds the path counts
                        // carried in the records instead of 1 per record.
                        FPCondMain(new TreeView(), dchkSeg, dchkF1, newkey);      //把建出來的tree , 項目表及自己丟到條件參數裡
                    }
                }
            }                      
        }

        /// <summary>
        /// 由項目表及Seg值去建Root底下的Item
        /// </summary>
        /// <param name="tv"></param>
        /// <param name="dtransRec"></param>
        /// <param name="dtransItem"></param>
        private void buildTree(TreeView tv, Dictionary<string, double> dinpItem,Dictionary<string,int> dtransRec)
        {
            // Groups dtransRec into records by the key text after the first five characters, which
            // is the segment number for dSeg keys and T plus a path number for conditional keys.
            // Each record becomes one path below Root, so entries of one record must be adjacent
            // in dtransRec.
            tv.Nodes.Clear();
            tv.Nodes.Add("Root");
            string chkSeg = "X";                            //紀錄目前Seg值            
            int currsegno = 0;                              //新的seg值

            // For each item of dinpItem, the value seen in the current record or 0; its key order
            // is the order in which items are laid along each path.
            Dictionary<string, double> dtransItem = new Dictionary<string, double>();       //每一筆
            foreach(var item in dinpItem)
            {
                dtransItem.Add(item.Key, 0);
            }

            foreach (var records in dtransRec)
            {
                if (records.Key != null)
                {                    
                    // For conditional keys such as "T2", TryParse fails and currsegno becomes 0;
                    // the grouping compares the raw text instead.
                    string chkResult = records.Key.Substring(5);        //週期編號       

                    int.TryParse(chkResult, out currsegno);

                    if (string.Compare(chkSeg, chkResult) == 0)    //如果週期相同 , 表同一個segment
                    {
                        string itemKey = records.Key.Substring(0, 5);

                        // Entries whose item is not in dinpItem, such as infrequent items at the
                        // top level, are dropped from the record.
                        if (dtransItem.ContainsKey(itemKey))
                        {
                            dtransItem[itemKey] = records.Value;
                        }
                    }
                    else if (chkSeg == "X")                         //如果週期內為第個item 
                    {
                        // "X" marks that no record has started yet; real suffixes are digits or T
                        // followed by digits, so they never equal it.
                        chkSeg = chkResult;
                        string itemKey = records.Key.Substring(0, 5);
                        if (dtransItem.ContainsKey(itemKey))
                        {
                            dtransItem[itemKey] = records.Value;
                        }
                    }
                    else
                    {                        
                        // A new record id means the previous record is complete: insert it, zero
                        // every item, then start the new record with the current entry.
                        buildTreeSub(dtransItem, tv, currsegno);

                        chkSeg = chkResult;
                        //seg的值全部=0                        
                        foreach (var item in dinpItem)
                        {
                            dtransItem[item.Key] = 0;
                        }

                        string itemKey = records.Key.Substring(0, 5);
                        if (dtransItem.ContainsKey(itemKey))
                        {
                            dtransItem[itemKey] = records.Value;
                        }
                    }
                }                            
            }
            // Inserts the last record; with only one entry in dtransRec nothing is inserted and
            // the tree holds only Root.
            if (dtransRec.Count() > 1)
            {
                buildTreeSub(dtransItem, tv, currsegno);
            }
        }

        /// <summary>
        /// Inserts one record as a path from Root. A child with the same item text is reused and
        /// its Tag increased; otherwise a new child is created. Either way that node becomes the
        /// parent of the next item. Example under treeFP: records {A,B} then {A,C} give
        /// Root-A(2)-B(1) and A-C(1). Tags start as doubles and turn into strings after the first
        /// increment.
        /// </summary>
        private void buildTreeSub(Dictionary<string , double> dtransItem, TreeView tv,int currsegno)
        {
            bool isIdx0 = true;
            //一level一level建新node 
            TreeNode currNode = tv.Nodes[0];
            foreach (var item in dtransItem)
            {
                if (item.Value != 0)
                {
                    double maxSup = 0;
                    // Only the designer tree is named treeFP, so the top-level tree counts 1 per
                    // segment while the nameless conditional trees add the path count carried in
                    // the record.
                    if (tv.Name == "treeFP")
                    {
                        maxSup = 1;
                    }
                    else
                    {
                        maxSup = item.Value;
                    }
                    // A fresh node is prepared for each item but is attached only when no child
                    // matches.
                    TreeNode node = new TreeNode();
                    bool bolfalse = false;

                    // Sibling texts stay unique because a matching child is always reused rather
                    // than duplicated.
                    foreach (TreeNode n in currNode.Nodes)         //返回currNode的子節點
                    {
                        if (n.Text == item.Key)
                        {
                            node = n;
                            object val = n.Tag;

                            if (val == null)
                            {
                                node.Tag = maxSup;
                            }
                            else
                            {
                                string mval = val.ToString();
                                double ival = 0;
                                double.TryParse(mval, out ival);

                                ival = ival + maxSup;

                                val = ival.ToString();
                                node.Tag = val;
                            }
                            bolfalse = true;
                            break;
                        }
                    }
                    node.Text = item.Key;
                    if (bolfalse == false)
                    {
                        isIdx0 = true;
                    }
                    // A newly added node always becomes currNode, since isIdx0 was just set when
                    // no match was found.
                    if (bolfalse == true)
                    {
                        currNode = node;
                    }
                    else
                    {
                        node.Tag = maxSup;
                        currNode.Nodes.Add(node);
                        if (isIdx0)
                        {
                            currNode = currNode.Nodes[node.Index];
                            isIdx0 = false;
                        }
                        else
                        {
                            currNode = currNode.Nodes[0];
                        }
                    }
                    
                    //seg的值必須閉合
                    isIdx0 = false;

                }
            }
        }

        /// <summary>
        /// Fills dPath with FullPath mapped to count for every node of tv whose text equals
        /// chkstring, searching below each top-level node.
        /// </summary>
        private void FindPathByText(TreeView tv, string chkstring)
        {
            TreeNodeCollection nodes = tv.Nodes;

            foreach (TreeNode n in nodes)
            {
                FindRecursive(n, chkstring);
            }
        }

        /// <summary>
        /// Depth-first over all descendants, continuing below a match. Sibling texts are unique, so
        /// each FullPath is distinct and dPath.Add never meets the same key twice.
        /// </summary>
        private void FindRecursive(TreeNode treeNode, string chkstring)
        {
            foreach (TreeNode tn in treeNode.Nodes)
            {
                if (tn.Text == chkstring)
                {
                    double i=0;
                    // A Tag may hold a double or its string form; ToString followed by TryParse
                    // reads both.
                    double.TryParse(tn.Tag.ToString(), out i);
                    dPath.Add(tn.FullPath, i);
                }
                FindRecursive(tn, chkstring);
            }
        }

        #endregion


        /// <summary>
        /// Shows the selected node's count Tag (0 when unset) and its depth in lblMsg.
        /// </summary>
        private void treeFP_AfterSelect(object sender, TreeViewEventArgs e)
        {
            object val = treeFP.SelectedNode.Tag;
            string item="";
            if (val == null)
            {
                item = "0";
            }
            else
            {
                item = val.ToString();
            }
            lblMsg.Text = " count is: " + item + " , level : " + treeFP.SelectedNode.Level;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Same display as treeFP_AfterSelect.
        /// </summary>
        private void treeFP_AfterSelect_1(object sender, TreeViewEventArgs e)
        {
            object val = treeFP.SelectedNode.Tag;
            string item = "";
            if (val == null)
            {
                item = "0";
            }
            else
            {
                item = val.ToString();
            }
            lblMsg.Text = " count is: " + item + " , level : " + treeFP.SelectedNode.Level;
        }

        /// <summary>
        /// Opens the output name in Notepad without the path prefix that btnResult_Click adds.
        /// Quotes are stripped and the name re-quoted so a name with spaces stays one argument.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            lblStatus.Text = "";
            System.Diagnostics.Process.Start("notepad.exe", "\"" + txtOutFN.Text.Replace("\"", "") + "\"");
        }


        /// <summary>
        /// Max-Subpattern in here ,為避免干擾 FPP , APPR 的資料 , 每次有新節點時都會刪除舊有的Tag值
        /// </summary>
        private void MaxSubMain()
        {
            // Max-subpattern mining. It counts each item at each position over all segments and
            // keeps those reaching MinSup. From them it builds the candidate max pattern CMax with
            // one slot per position, then adds or counts the node of each segment's subpattern of
            // CMax in treeCMax, and finally sums counts down the tree in CalcCount.
            freqCnt = 0;
            // Parses msup again; mlen keeps the value startProcess already set.
            double.TryParse(textMinConf.Text, out msup);                    //Min Patern_support
            treeCMax.Nodes.Clear();
            DateTime startTime = DateTime.Now;
            long bf = GC.GetTotalMemory(true);

            //輸入檔
            string[] lines = System.IO.File.ReadAllLines(path + cbxInputFN.Text);

            // One entry per distinct item&position text with its number of occurrences, searched
            // linearly; room for one million entries.
            ItemCount[] w = new ItemCount[1000000];
            //segno
            int flines = 0;
            // Number of the current segment, starting at 1 on the first line; after the loop it is
            // the total segment count.
            int uniqueseg = 0;
            //distinct segment
            int wcount = 0;
            //欲存至segment的陣列
            ItemCount[] Segment = new ItemCount[1000000];
            string firstchar;
            foreach (string line in lines)
            {
                if (line == "")       //空行不是時間點
                    continue;
                string input2 = line;
                if (line[0].ToString() == "{")
                {
                    input2 = line.Substring(1, line.Length - 2);
                }
                int inputDat = 0;   //segment value
                // Zero-based here (0 to mlen-1), unlike createPSD's 1-based positions; item 3 at
                // the first position is written "3&0".
                int loc = flines % mlen;        //週期位置
                if (loc == 0)                        //1 to m  time poing distinct count  , 週期滿一次 加1
                    uniqueseg += 1;            
                // Marks the end of the first item: the comma, or the string length when there is
                // none.
                int pos = input2.IndexOf(",");        //判斷row是否為最後一筆(最後一筆不可能有推逗號)
                if (pos == -1)                        //如果為-1 等於最後一筆 , 則去長度
                {
                    pos = input2.Length;
                }
                while (true)
                {
                    firstchar = input2.Substring(0, pos);
                    inputDat = int.Parse(firstchar);
                    // Collects every quoted item&position text of the segment; with mlen 4, the
                    // lines "3,15" and "7" give '3&0''15&0''7&1'.
                    Segment[uniqueseg].tItem = Segment[uniqueseg].tItem + "'" + firstchar + "&" + (loc ).ToString() + "'";

                    //check distinct segment each segment count
                    bool bolWins = false;
                    string wins = firstchar + "&" + (loc ).ToString();
                    // Scans all wcount entries; a match has its count raised, otherwise the text
                    // is appended as a new entry with count 1.
                    for (int wloop = 0; wloop < wcount; wloop++)
                    {
                        if (wins == w[wloop].tItem)
                        {
                            w[wloop].tCount = w[wloop].tCount + 1;
                            bolWins = true;
                        }
                    }
                    if (bolWins == false)
                    {
                        w[wcount].tItem = wins;
                        w[wcount].tCount = w[wcount].tCount + 1;
                        wcount++;
                    }

                    // Moves past the comma. When nothing follows, pos becomes -1, and the branch
                    // below reads the remaining text once more and ends the line without recording
                    // it again.
                    if (input2.Length > pos + 1)
                    {
                        input2 = input2.Substring(pos + 1);
                        pos = input2.IndexOf(",");
                        if (pos == -1)                //最後一筆也回到迴圈開頭計數
                        {
                            pos = input2.Length;
                        }
                    }
                    else
                        pos = -1;
                    if (pos <= 0)
                    {
                        firstchar = input2.Substring(0);
                        inputDat = int.Parse(firstchar);

                        // Runs once per line, for the last item on it.
                        ItemCnt[inputDat]++;       //Seg中的各項數量
                        break;
                    }
                }
                flines++;
            }

            //Clear Array
            Array.Clear(smissLink, 0, smissLink.Length);
            // Links from an earlier run are cleared so CalcRecursive sees only those made in this
            // one.
            smissCnt = 0;

            //計算支持度
            double MinSup = (msup / 100) * uniqueseg;
            // A fractional threshold is rounded up: 30 % of 7 segments is 2.1, and Round(2.6)
            // gives 3. A whole value such as 3.0 is kept as is.
            if (MinSup % 1 > 0)
            {
                MinSup = Math.Round(MinSup + 0.5, 0);
            }
            // Room for aItemCnt * mlen frequent item&position entries.
            ItemCount[] wst = new ItemCount[Item.Length * mlen];         //候選集
            int wwloop = 0;
            for (int Sloop = 0; Sloop < wcount; Sloop++)
            {
                // Keeps item&position texts that occur at least MinSup times.
                if (w[Sloop].tCount >= MinSup)    //By Items
                {
                    wst[wwloop].tItem = w[Sloop].tItem;        //週期及Segment Value
                    wst[wwloop].tCount = w[Sloop].tCount;
                    wwloop++;
                }
            }            

            //週期由小至大,Segment By Segment to sort
            for(int sloop=1;sloop<wwloop-1;sloop++)
            {
                // Bubble passes that order wst by the item number before & and then by the
                // position after it; e.g. 7&1, 3&0, 3&2 become 3&0, 3&2, 7&1.
                for (int xwloop = 0; xwloop < wwloop - sloop; xwloop++)
                {
                    string test = wst[xwloop].tItem.Substring(0, wst[xwloop].tItem.IndexOf("&"));
                    int testvalue = int.Parse(test);

                    string test2 = wst[xwloop + 1].tItem.Substring(0, wst[xwloop + 1].tItem.IndexOf("&"));
                    int testvalue2 = int.Parse(test2);
                    
                    if (testvalue > testvalue2)
                    {
                        ItemCount tempw = wst[xwloop];
                        wst[xwloop] = wst[xwloop + 1];
                        wst[xwloop + 1] = tempw;
                    }
                    else if (testvalue==testvalue2) //如果同一週期 , 則依Item作排序
                    {
                        string ftest = wst[xwloop].tItem.Substring(wst[xwloop].tItem.IndexOf("&") + 1);
                        int fint = int.Parse(ftest);
                        string ftestw = wst[xwloop + 1].tItem.Substring(wst[xwloop + 1].tItem.IndexOf("&") + 1);
                        int fint2 = int.Parse(ftestw);
                        if(fint>fint2)
                        {
                            ItemCount tempw = wst[xwloop];
                            wst[xwloop] = wst[xwloop + 1];
                            wst[xwloop + 1] = tempw;
                        }
                    }
                }
            }

            //calucation candidate

            //開始產生候選集
            string[] Cmax = GetCMax(wst, wwloop, mlen);

            //確定candidate個數是否夠生成候選集
            bool bolCfind = false;
            // Cnullcnt counts star slots, and bolCfind tells whether any position holds a frequent
            // item.
            int Cnullcnt = 0;
            // All slots joined; this is the text of the CMax node, e.g. {'3&0''15&0'}'7&1'*.
            string CMallperiod = "";
            for (int El = 0; El < Cmax.Length; El++)
            {
                if (Cmax[El] != "*")
                {
                    bolCfind = true;
                }
                else
                {
                    Cnullcnt += 1;        //Count of "*"
                }
                CMallperiod += Cmax[El];
            }



            // With no frequent item at any position no tree is built and CalcCount is skipped, so
            // freqCnt stays 0.
            if (bolCfind == false)
            {
                Console.WriteLine("No CMax found and stop now.......");
                Console.WriteLine("-----------------------------------");
            }
            else
            {
                //FP-Tree procudure , i-level , 週期為首層
                TreeNode n1 = new TreeNode();
                n1.Tag = "0";               //紀錄次數
                // treeCMax becomes a Root with a single child, the CMax text; every subpattern
                // node hangs below that child.
                n1 = treeCMax.Nodes.Add("Root").Nodes.Add(CMallperiod);
                //Period長度寫入
                Console.WriteLine("CMax for period length " + mlen + " is: " + CMallperiod);
                //開始產生Segment的Nodes
                SegPatNode(Cmax, uniqueseg, Segment, n1);        //CMax , segno , 已包含各週期的Segment値 , 只需重比對
                // Has to run after SegPatNode has set each node's own count, because it adds
                // ancestor totals top-down.
                CalcCount(MinSup, uniqueseg);
                Console.WriteLine("The total patterns: " + freqCnt);
            }
            Console.WriteLine("Number of not-linked ancestors set: " + smissCnt);
            Console.WriteLine("Total Candidate Nodes : " + treeCMax.GetNodeCount(true));
        }

        /// <summary>
        /// For each segment 1 to m, compares its items with CMax slot by slot through
        /// CompareToCMax. A segment matching at least two positions gets the chain of nodes from
        /// CMax to its own max subpattern created as needed, and that node's count raised by one.
        /// One matching three or more positions also gets its smaller subpatterns built below it.
        /// Example: CMax {'3&amp;0''15&amp;0'}'7&amp;1'* and segment '3&amp;0''7&amp;1' give node
        /// '3&amp;0''7&amp;1'* under CMax with count 1.
        /// </summary>
        private void SegPatNode(string[] Cmax,int m , ItemCount[] segment, TreeNode node)
        {
            //每個Segment item跟CMax比較
            for (int wloop = 1; wloop <= m; wloop++)
            {
                string McMax = "";
                string[] stemps = new string[mlen];
                for (int a = 0; a < mlen; a++)
                {
                    // Starting state for this segment: stemps is a working copy of CMax whose
                    // slots are narrowed one at a time below.
                    McMax += Cmax[a];            //第一個Parent , 週期滿值(全部非*)
                    stemps[a] = Cmax[a];  //temp to string [] , 以下是週期內判斷時的修改用
                }
                string wstring = segment[wloop].tItem;
                string[] wlist = CompareToCMax(wstring, Cmax, mlen);
                findInfo fdata = new findInfo();
                fdata.fReturn = false;
                fdata.fNode = null; 
                #region 如果有>2的項目 , 做MISG 
                int comparecnt = 0;
                string newseg = "";
                string oldseg = "";
                for (int loop1 = 0; loop1 < mlen; loop1++)
                {
                    // Y slots contribute the matched items and every other slot (N or *) a star;
                    // comparecnt counts the positions where the segment hits CMax.
                    if (wlist[loop1].Substring(0, 1) == "Y")
                    {
                        comparecnt += 1;    //計算具符合Linked到CMax的數數
                        string wlist2 = wlist[loop1].Substring(1);
                        // Joins the slot's text with any Y markers removed.
                        do
                        {
                            int loop2= wlist2.IndexOf("Y");  //週期內的另一資料
                            if (loop2 >= 0)
                            {
                                oldseg = wlist2.Substring(0, loop2);
                                wlist2 = wlist2.Substring(loop2 + 1);
                            }
                            else
                            {
                                oldseg = wlist2.Substring(0);
                                wlist2 = "";                                
                            }
                            newseg = newseg + oldseg;  //連接所求出新的週期內容物
                        } while (wlist2.Length > 0);
                    }
                    else
                    {
                        oldseg = "*";
                        newseg = newseg + oldseg;
                    }
                }

                //至少要有2週其存在內容物
                if (comparecnt > 1)
                {
                    //接下來被取代的CMax , 若週期只有1個值則茂須刪除該segment , 因無法Link , 週期超過1則須取代 , 持續增長
                    string oldcmax = McMax;                   //write list
                    int chgCnt = 0;     //Count of Change          
                    // Narrows one Y slot at a time. Each narrowed text becomes a child of the
                    // previous one (or of CMax), so the path from CMax to the segment's pattern
                    // gains one node per changed slot.
                    for (int loop3 = 0; loop3 < mlen; loop3++)
                    {
                        if (wlist[loop3].Substring(0, 1) == "Y")
                        {
                            if (stemps[loop3] != wlist[loop3].Substring(1))  //控制Y非第一地被儲存在stemp
                            {
                                chgCnt += 1;                                //計算被取代過幾次
                                stemps[loop3] = wlist[loop3].Substring(1);
                                string tempwrt = "";
                                for (int loop4 = 0; loop4 < mlen; loop4++)
                                {
                                    tempwrt += stemps[loop4];
                                }
                                // A text already present anywhere in treeCMax is not added again,
                                // which keeps node texts unique.
                                fdata = FindByText(tempwrt, false);
                                if (fdata.fReturn == false)
                                {
                                    // When the previous text is not found, the new node is
                                    // attached directly below node, the CMax node.
                                    fdata = FindByText(oldcmax, false);                               
                                    if (fdata.fReturn == true)              //如果有 , recursive Parent = cmax
                                    {
                                        if (wlist[loop3].Substring(0, 1) == "Y")
                                        {
                                            fdata.fNode.Nodes.Add(tempwrt);
                                        }
                                    }
                                    else
                                    {
                                        node.Nodes.Add(tempwrt);
                                    }
                                }
                                oldcmax = tempwrt;  //tempwrt to cmax for next valid
                            }
                        }
                    }
                    //非末*處理 
                    for (int loop3 = 0; loop3 < mlen; loop3++)
                    {
                        // Positions the segment misses are then starred one by one, continuing the
                        // same chain of nodes.
                        if (wlist[loop3].Substring(0, 1) == "N")
                        {
                            stemps[loop3] = "*";
                            string tempwrt = "";
                            for (int k = 0; k < mlen; k++)
                            {
                                tempwrt += stemps[k];
                            }
                            fdata = FindByText(tempwrt, false); 
                            if (fdata.fReturn == false) 
                            {
                                fdata = FindByText(oldcmax, false);
                                if (fdata.fReturn == true)              
                                {
                                    fdata.fNode.Nodes.Add(tempwrt); 
                                }
                                else
                                {
                                    node.Nodes.Add(tempwrt);
                                    oldcmax = tempwrt;  
                                }
                            }
                            oldcmax = tempwrt;  //tempwrt to cmax for next valid
                        }
                    }
                    // Looks up the segment's own pattern with addcount set, raising its Tag by
                    // one; this is the only call that increases a treeCMax node's own count.
                    fdata = FindByText(newseg, true);
                    if (fdata.fReturn == true )
                    {                     
                      // Patterns with three or more matched positions also get their
                      // one-item-shorter subpatterns built below this node.
                      if (comparecnt > 2)
                            CreateCMaxTree(newseg, fdata.fNode, "1");
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Builds, for each CMax slot, a marker of which of the slot's items occur in the segment
        /// text: N for none, * for a star slot, Y'item' for one, Y{'a''b'} for several. Example:
        /// slot {'3&amp;0''15&amp;0'} against segment '3&amp;0''15&amp;0''7&amp;1' gives
        /// Y{'3&amp;0''15&amp;0'}.
        /// </summary>
        private string[] CompareToCMax(string checkStr, string[] Cmax, int m_len)
        {
            string[] tempweek = new string[m_len];
            for (int loop3 = 0; loop3 < m_len; loop3++)
            {
                string pattern = "(')";
                string tempCcatch = Cmax[loop3].ToString();
                Regex rgcatch = new Regex(pattern);
                string[] loopcatch = rgcatch.Split(tempCcatch, tempCcatch.Length);

                tempweek[loop3] = "";
                for (int loop = 0; loop < loopcatch.Length; loop++)
                {
                    if (loopcatch[loop] == "*")
                    {
                        tempweek[loop3] = "*";
                    }
                    else if (loopcatch[loop].Length > 2)
                    {
                        // Pieces of three or more characters are item texts; quotes, braces and
                        // empty pieces from the split are shorter and skipped. The surrounding
                        // quotes in the search keep 3&0 from matching inside 13&0.
                        int chkstring = checkStr.IndexOf("'" + loopcatch[loop] + "'");
                        if (chkstring >= 0)
                        {
                            tempweek[loop3] = tempweek[loop3] + "Y'" + loopcatch[loop] + "'";
                        }
                    }
                }
                if (tempweek[loop3] == "")
                {
                    tempweek[loop3] = "N";
                }
                else if (tempweek[loop3].LastIndexOf("Y") > 0)      //週期內有多個item , 以{}組成Event
                {
                    tempweek[loop3] = "Y{" + tempweek[loop3].Replace("Y", "") + "}";
                }
            }
            return tempweek;
        }

        /// <summary>
        /// Splits a pattern text on quotes into one entry per period slot (items, runs of up to
        /// three stars, brace groups). When exactly mlen slots result, GetMissing adds the
        /// one-item-shorter subpatterns below node. Example with mlen 3:
        /// '3&amp;0''7&amp;1''9&amp;2' yields three item slots.
        /// </summary>
        private void CreateCMaxTree(string cStr, TreeNode node, string source)
        {
            string pattern = "(')";
            string input = cStr;
            Regex rg = new Regex(pattern);
            string[] eSplit = rg.Split(input, input.Length);
            string[] tempweek = new string[mlen];
            int pos = 0;
            bool bolHit = false;    //New group check
            bool btoC = false;      //To close last item
            for (int n2 = 0; n2 < eSplit.Length; n2++)
            {
                switch (eSplit[n2])
                {
                    case "'":
                        break;
                    case "":
                        break;
                    case "*":
                        tempweek[pos] = "*";
                        pos++;
                        break;
                    case "**":
                        tempweek[pos] = "*";
                        tempweek[pos + 1] = "*";
                        pos += 2;
                        break;
                    case "***":
                        tempweek[pos] = "*";
                        tempweek[pos + 1] = "*";
                        tempweek[pos + 2] = "*";
                        pos += 3;
                        break;
                    case "*{":
                        tempweek[pos] = "*";
                        pos++;
                        bolHit = true;
                        break;
                    case "{":
                        tempweek[pos] = "{";
                        bolHit = true;
                        break;
                    case "}":
                        tempweek[pos] = "}";
                        btoC = true;
                        break;
                    case "}*":
                        tempweek[pos] = "*";
                        pos++;
                        btoC = true;
                        break;
                    default:                    //wgroup
                        if (bolHit == false)
                        {
                            tempweek[pos] = "'" + eSplit[n2] + "'";
                            pos++;
                            break;
                        }
                        else
                        {
                            if (btoC == false)
                            {
                                tempweek[pos] = tempweek[pos] + "'" + eSplit[n2] + "'";
                            }
                            else if (btoC == true)
                            {
                                tempweek[pos] = "'" + eSplit[n2] + "'" + tempweek[pos];
                                pos++;
                                bolHit = false;
                                btoC = false;
                            }
                        }
                        break;
                }
            }
            // A slot count other than mlen means the text did not lay out into a full period, and
            // no children are generated.
            if (pos == mlen)
               GetMissing(tempweek, 0, node );
        }

        /// <summary>
        /// Stars out one non-star slot at a time, left to right, recursing once per slot. A new
        /// variant becomes a child of node; one that already exists is recorded in smissLink as a
        /// link from node. The slot is restored before moving on. Example:
        /// '3&amp;0','7&amp;1','9&amp;2' give *'7&amp;1''9&amp;2', '3&amp;0'*'9&amp;2' and
        /// '3&amp;0''7&amp;1'*. After the last slot, LoopCreateTreeNext descends into node's
        /// children.
        /// </summary>
        public void GetMissing(string[] tempmax, int miss_col,TreeNode node)
        {
            //Passing parm : treeview node & cmax which has enought size to setup Next Candidate , long to store Period & Segment
            string tmax = "";  //combine new Candidate parameter
            string tpop = ""; //temp. the set of old string
            bool bolpop = false;    //check last data ==* or not
            //Pop field data to "*" and left field store-back
            for (int sloop = miss_col; sloop < mlen; sloop++)
            {
                // Star slots are passed over by advancing miss_col; the first non-star slot at or
                // after miss_col is the one popped.
                if (tempmax[sloop] == "*")
                {
                    miss_col += 1;
                    if (miss_col >= mlen)
                        break;
                }
                else
                {
                    bolpop = true;
                    tpop = tempmax[sloop];
                    tempmax[sloop] = "*";
                    miss_col = sloop;
                    break;
                }
            }
            //Now has a Miss to insert Nullnode to 
            if (bolpop == true)
            {
                for (int sloop = 0; sloop < mlen; sloop++)
                {
                    tmax += tempmax[sloop].ToString();
                }
                findInfo fdata = FindByText(tmax, false);   //find the Linked MissNode

                if (fdata.fReturn == false)        //null : create a MissNode to parent , but not know recursive to CMax or not
                {
                    node.Nodes.Add(tmax);
                }
                else
                {
                    //Find a MissNode & record parent->miss to a miss"Nodeset" for last to write it to Cmax
                    bool bfindmiss = false;
                    // Linear scan so each parent/child pair is stored once.
                    for (int miloop = 0; miloop<smissCnt;miloop++)      //check miss link already exist or not
                    {
                        if (smissLink[miloop].missParent == node.Text && smissLink[miloop].missChild == tmax)
                        {
                            bfindmiss= true;
                            continue;
                        }
                    }
                    if (bfindmiss == false)
                    {
                        smissLink[smissCnt].missParent = node.Text;
                        smissLink[smissCnt].missChild = tmax;
                        smissCnt++;    //total missing node
                    }
                }
                // Restoring the slot lets the next call star the following position with this one
                // back in place.
                tempmax[miss_col] = tpop;  //write back non-*
                miss_col++;
            }
            // Past the last slot this node is finished and its children are expanded next.
            if (miss_col >= mlen)
            {
                LoopCreateTreeNext(node);          //if i = full item , no need to loop to get back non * , otherwise , get back and loop again 
            }
            else
            {
                GetMissing(tempmax, miss_col, node);
            }
        }

        /// <summary>
        /// For each child of node, counts the star characters in its text. Children with more than
        /// two non-star positions are expanded through CreateCMaxTree, so generation stops at
        /// two-item patterns. Example with mlen 4: '3&amp;0''7&amp;1''9&amp;2'* has three items and
        /// is expanded, while '3&amp;0'*'9&amp;2'* is not.
        /// </summary>
        private bool LoopCreateTreeNext(TreeNode node)
        {
            bool NextMiss = false;
            //unlink=1 : 1st* mask can be seldom , therefore SEG Periods to Segment Seg value as defaut value to *
            //unlink=2 : the rest Periods Segment are next layers * mask , 1st,2nd with or without ' , others with '
            foreach (TreeNode n in node.Nodes)
            {
                int chkincnt = 0;
                string chkin = n.Text;
                for (int cl = 0; cl < chkin.Length; cl++)
                {
                    char forchar = chkin[cl];
                    if (forchar == '*')
                    {
                        chkincnt += 1;
                    }
                }
                if (mlen - chkincnt > 2)     //nodecnt means all
                   CreateCMaxTree(n.Text, n,"2");
                else
                    NextMiss = true;            //all current periods not exist as 2-item pattern
            }
            return NextMiss;
        }

        /// <summary>
        /// Groups the frequent item&amp;position texts by position into one slot each: a single
        /// item is quoted, several are wrapped in braces, and an empty slot becomes *. Example:
        /// 3&amp;0, 15&amp;0, 7&amp;1 with m_len 3 give {'3&amp;0''15&amp;0'}, '7&amp;1', *.
        /// </summary>
        private static string[] GetCMax(ItemCount[] f , int fcnt, int m_len)
        {
            string[] Cmax = new string[m_len];
            for (int i = 0; i < fcnt; i++)
            {
                string pattern = "(&)";

                string input = f[i].tItem;
                Regex rg = new Regex(pattern);
                string[] loopcatch = rg.Split(input, input.Length);

                int loopabove = int.Parse(loopcatch[2]);
                if (Cmax[loopabove] != null)
                {

                    Cmax[loopabove] = Cmax[loopabove] + "'" + input + "'";
                }
                else
                {
                    Cmax[loopabove] = "'" + input + "'";
                }
            }
            for (int i = 0; i < m_len; i++)
            {
                if (Cmax[i] == null)
                {
                    Cmax[i] = "*";
                }
                else if (Cmax[i].IndexOf("''") != -1)
                {
                    Cmax[i] = "{" + Cmax[i] + "}";
                }
            }
            return Cmax;
        }

        /// <summary>
        /// Searches treeCMax depth-first below each top-level node and returns the first node whose
        /// text equals chkstring; the Root node itself is never matched. With addcount set, that
        /// node's Tag is raised by one.
        /// </summary>
        private findInfo FindByText(string chkstring,bool addcount)
        {
            findInfo fdata = new findInfo();
            fdata.fNode = null;
            fdata.fReturn = false;
            TreeNodeCollection nodes = treeCMax.Nodes;
            TreeNode trep=null;
            foreach (TreeNode n in nodes)
            {
                //treeview can find key on node
                trep = FindRecursive(n, chkstring, addcount);
                if (trep != null)
                {
                    fdata.fReturn = true;
                    fdata.fNode = trep;
                    break;
                }
            }
            return fdata;
        }

        /// <summary>
        /// Stops at the first match, and with unique texts that is the only node carrying the text.
        /// A null Tag becomes 1; otherwise the Tag text is parsed and incremented, so "2" becomes
        /// "3".
        /// </summary>
        private TreeNode FindRecursive(TreeNode treeNode, string chkstring , bool addcount)
        {
            TreeNode foundit = null;
            foreach (TreeNode tn in treeNode.Nodes)
            {
                if (tn.Text == chkstring)
                {
                    if (addcount == true)  //when reverse find , doesn't need plus , sample : miss test
                    {
                        object val = tn.Tag;
                        if (val == null)
                        {
                            val = 1;
                        }
                        else
                        {
                            string mval = val.ToString();
                            int ival = 0;
                            int.TryParse(mval, out ival);

                            ival++;
                            val = ival.ToString();
                            tn.Tag = val;

                        }
                        tn.Tag = val;
                    }
                    return tn;
                }
                foundit = FindRecursive(tn, chkstring,addcount);
                if (foundit != null)
                {
                    break;
                }
            }
            return foundit;
        }

        /// <summary>
        /// Resets the background of every node below the top-level nodes of treeCMax to white.
        /// </summary>
        private void ClearBackColor()
        {
            TreeNodeCollection nodes = treeCMax.Nodes;
            
            foreach (TreeNode n in nodes)
            {
                ClearRecursive(n);
            }
        }
        private void ClearRecursive(TreeNode treeNode)
        {

            foreach (TreeNode tn in treeNode.Nodes)
            {
                tn.BackColor = Color.White;
                ClearRecursive(tn);

            }
        }

        /// <summary>
        /// Turns each node's own segment count into a support. Starting at each top-level node, a
        /// node's total is its own Tag plus its parent's total, plus the Tag of any linked parent
        /// recorded in smissLink. The min_sup parameter hides the field of the same name;
        /// MaxSubMain passes MinSup.
        /// </summary>
        private void CalcCount(double min_sup , int segcnt)
        {

            TreeNodeCollection nodes = treeCMax.Nodes;   
        int Segvalue;
            object val;
            foreach (TreeNode n in nodes)
            {
                Segvalue = 0;
                val = n.Tag;
                if (n.Tag == null)
                {
                    Segvalue = 0;
                }
                else
                {
                    string mval = val.ToString();                  
                    int.TryParse(mval, out Segvalue);
                    // The Root node created in MaxSubMain has no Tag, so it contributes 0 and is
                    // not counted.
                    if (Segvalue >= min_sup)
                    {
                        freqCnt += 1;
                    }
                }
                CalcRecursive(n, min_sup, Segvalue , segcnt);
            }
        }

        /// <summary>
        /// ii is the parent's total. Example: a CMax node with Tag 2 and a child with Tag 1 give
        /// totals 2 and 3; with MinSup 3 only the child is printed and counted.
        /// </summary>
        private void CalcRecursive(TreeNode treeNode, double min_sup, int ii, int segcnt)
        {
            int Segvalue = 0;
            foreach (TreeNode tn in treeNode.Nodes)
            {
                object val = tn.Tag;
                if (tn.Tag == null)
                {
                    Segvalue = ii;
                }
                else
                {
                    string mval = val.ToString();
                    
                    int.TryParse(mval, out Segvalue); //轉換為數值
                    Segvalue = Segvalue + ii;
                }

                // A node that GetMissing met again from another parent also receives that parent's
                // own Tag (not its total), once per matching link, unless the node already sits
                // under that parent.
                for (int mLinkloc = 0; mLinkloc < smissCnt; mLinkloc++)
                {
                    if (tn.Text == smissLink[mLinkloc].missChild && tn.Parent.Text!=smissLink[mLinkloc].missParent)
                    {
                        findInfo fdata = FindByText(smissLink[mLinkloc].missParent, false);   //find the Linked MissNode

                        if (fdata.fReturn == true)        //當1 , 取得Link內容物
                        {
                            val = fdata.fNode.Tag;
                            if (val == null)
                            {
                                Segvalue = Segvalue+0;;
                            }
                            else
                            {
                                string mval = val.ToString();
                                int ival = 0;
                                int.TryParse(mval, out ival); //轉換為數值
                                Segvalue = Segvalue + ival;
                            }
                        }
                        else
                        {
                            Segvalue = Segvalue + 0;
                        }
                    }
                }

                if (Segvalue >= min_sup)
                {
                    freqCnt += 1;
                    double t1 = Segvalue;
                    // Support relative to all segments: a total of 3 in 10 segments gives 30%.
                    double t2 = t1 / segcnt * 100;
                    t2 = Math.Round(t2, 2);
                    Console.WriteLine(tn.Text + ", count: " + Segvalue + ", support: " + t2 + "%");     //顯示最長的Pattern
                }

                // Passes this node's total down so every descendant includes it.
                CalcRecursive(tn, min_sup, Segvalue,segcnt);
            }
        }

        /// <summary>
        /// Same count and level display as for treeFP, for the MSA tree.
        /// </summary>
        private void treeCMax_AfterSelect(object sender, TreeViewEventArgs e)
        {
            object val = treeCMax.SelectedNode.Tag;
            string item = "";
            if (val == null)
            {
                item = "0";
            }
            else
            {
                item = val.ToString();
            }
            lblMsg.Text = " count is: " + item + " , level : " + treeCMax.SelectedNode.Level;
        }

        #endregion

        /// <summary>
        /// Opens path plus the output name in Notepad; quotes are removed and the whole path quoted
        /// so spaces do not split the argument. button1_Click enables it only after a run
        /// completes.
        /// </summary>
        private void btnResult_Click(object sender, EventArgs e)
        {
            lblStatus.Text = "";
            System.Diagnostics.Process.Start("notepad.exe", "\"" + (path + txtOutFN.Text).Replace("\"", "") + "\"");
        }

    }
}
