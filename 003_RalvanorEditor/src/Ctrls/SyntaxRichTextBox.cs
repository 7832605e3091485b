/*
 * Extends RichTextBox into a code editor that colours words from a keyword table, colours
 * full-line comments, and keeps its own whole-text undo and redo history. Ordinary edits push the
 * previous text into an undo list and recolour only the caret's line. Undo, Redo and the Ctrl+G
 * generator call ProcessAllLines to recolour everything. Colouring works by moving the selection
 * over each line and setting SelectionColor, so a paint flag suppresses WM_PAINT and makes
 * OnTextChanged ignore re-entry until colouring is done. CodeColorCgfx or CodeColorMath has to run
 * first to fill the keyword and colour tables; with empty tables every line stays black.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Ralvanor.Editor.Ctrls
{
    /// <summary>
    /// Groups that keyword words fall into; ProcessLine looks up each group's colour in
    /// m_KeywordColors.
    /// </summary>
    public enum TokenType { Type, Keyword, Intrinsic, Keywordfx, Special }

    /// <summary>
    /// The caret and selection are borrowed as a cursor while colouring, and ProcessLine puts the
    /// caret back with an empty selection afterwards.
    /// </summary>
    public class SyntaxRichTextBox : RichTextBox
    {
        /// <summary>
        /// Text of the line being coloured, set by OnTextChanged or ProcessAllLines just before
        /// each ProcessLine call; word match indexes are relative to it.
        /// </summary>
        private String m_CurrentLine = "";

        /// <summary>
        /// Matches runs of word characters, which ProcessLine looks up in m_Keywords; the
        /// dictionary uses the default case-sensitive comparer, so "Float" is not coloured while
        /// "float" is.
        /// </summary>
        private Regex m_KeywordsRegex = new Regex(@"\w+", RegexOptions.Multiline | RegexOptions.IgnoreCase);
        private Regex m_NumberRegex = new Regex(@"\b(?:[0-9]*\.)?[0-9]+\b", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>
        /// Word-to-group table filled by CodeColorCgfx or CodeColorMath; it is public, so callers
        /// may add words, but every group used here needs an entry in m_KeywordColors or the colour
        /// lookup in ProcessLine throws KeyNotFoundException.
        /// </summary>
        public Dictionary<String, TokenType> m_Keywords = new Dictionary<string, TokenType>();
        public Dictionary<TokenType, Color> m_KeywordColors = new Dictionary<TokenType, Color>();

        private int m_nContentLength;
        private int m_nLineLength;
        /// <summary>
        /// Bounds of the current line as offsets into Text, end exclusive; m_nLineLength is their
        /// difference.
        /// </summary>
        private int m_LineStart, m_LineEnd;

        private int m_nCurSelection;

        #region Undo/Redo

        /// <summary>
        /// Earlier states, newest at index 0; each entry is the text and caret before one edit, and
        /// LimitUndo keeps at most mMaxUndoRedoSteps entries by cutting from the old end.
        /// </summary>
        private List<UndoRedoInfo> mUndoList = new List<UndoRedoInfo>();
        /// <summary>
        /// States undone from, which Redo restores; any fresh edit clears it in OnTextChanged.
        /// </summary>
        private Stack<UndoRedoInfo> mRedoStack = new Stack<UndoRedoInfo>();
        /// <summary>
        /// Snapshot after the latest recorded edit, which becomes the undo entry when the next edit
        /// arrives. Example: typing "a" then "b" leaves the list as ("a",1), ("",0) and this field
        /// as ("ab",2).
        /// </summary>
        private UndoRedoInfo mLastInfo = new UndoRedoInfo("", 0);
        /// <summary>
        /// Set while Undo or Redo assign Text, so the OnTextChanged that follows neither records
        /// the restore as a new edit nor clears the redo stack.
        /// </summary>
        private bool mIsUndo = false;
        private int mMaxUndoRedoSteps = 50;

        /// <summary>
        /// Immutable snapshot of the whole text plus the caret offset, so each stored step costs as
        /// much as the document itself.
        /// </summary>
        private class UndoRedoInfo
        {
            public readonly int CursorLocation;
            public readonly string Text;
            public UndoRedoInfo(string text, int cursorLoc)
            {
                Text = text;
                CursorLocation = cursorLoc;
            }
        }

        public bool CanUndo => mUndoList.Count > 0;

        public bool CanRedo => mRedoStack.Count > 0;

        /// <summary>
        /// Drops every undo and redo step and resets the baseline snapshot to empty text at offset
        /// 0.
        /// </summary>
        public void EmptyUndoBuffer()
        {
            mUndoList.Clear();
            mRedoStack.Clear();
            mLastInfo = new UndoRedoInfo("", 0);
        }

        /// <summary>
        /// Removes the entry at index mMaxUndoRedoSteps until the count fits, trimming the oldest
        /// states: with 51 entries the one at index 50 goes, leaving 50.
        /// </summary>
        void LimitUndo()
        {
            while (mUndoList.Count > mMaxUndoRedoSteps)
                mUndoList.RemoveAt(mMaxUndoRedoSteps);
        }

        /// <summary>
        /// Moves the current text onto the redo stack and restores the newest undo entry. The Text
        /// assignment raises OnTextChanged, which colours only the caret line, so ProcessAllLines
        /// then recolours every line. The restored state becomes the baseline, so the next edit
        /// pushes it back as its undo step.
        /// </summary>
        public void Undo()
        {   
            if (!CanUndo)
                return;

            mIsUndo = true;
            // Captured before the assignment below replaces the text, so a later Redo returns the
            // caret to where it was.
            mRedoStack.Push(new UndoRedoInfo(Text, SelectionStart));
            var state = mUndoList[0];
            mUndoList.RemoveAt(0);
            Text = state.Text;
            SelectionStart = state.CursorLocation;
            ScrollToCaret();
            mLastInfo = state;
            ProcessAllLines();
            mIsUndo = false;
        }

        /// <summary>
        /// Mirror of Undo: the current text goes to the front of the undo list, capped by
        /// LimitUndo, and the newest redo state is restored.
        /// </summary>
        public void Redo()
        {
            if (!CanRedo)
                return;

            mIsUndo = true;
            mUndoList.Insert(0, new UndoRedoInfo(Text, SelectionStart));
            LimitUndo();
            var state = mRedoStack.Pop();
            Text = state.Text;
            SelectionStart = state.CursorLocation;
            ScrollToCaret();
            // As in Undo, the restored state is the baseline for the next edit.
            mLastInfo = state;
            ProcessAllLines();
            mIsUndo = false;
        }
        #endregion

        private string m_strComment = "";
        private Color m_colorComment = Color.Green;
        private Color m_colorString = Color.Gray;
        private Color m_colorInteger = Color.Red;

        private bool m_bEnableComments = true;

        private static bool m_bPaint = true;
        public SyntaxRichTextBox() : base()
        {
        }

        public String Comment { get => m_strComment; set => m_strComment = value; }

        public bool EnableComments { get => m_bEnableComments; set => m_bEnableComments = value; }

        /// <summary>
        /// 0x000F is WM_PAINT; while m_bPaint is false the message is answered with a zero result
        /// instead of reaching the base control, so the selection moves made during colouring are
        /// not drawn.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x000F)//15 just before paint
            {
                if (m_bPaint)
                    base.WndProc(ref m);
                else
                    m.Result = IntPtr.Zero;
            }
            else
                base.WndProc(ref m);
        }

        /// <summary>
        /// Ctrl+Z and Ctrl+Y go to this control's own history and return before base.OnKeyDown, so
        /// KeyDown handlers never see them; Ctrl+G falls through to base.OnKeyDown after its edit.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Z && e.Control)
            {
                Undo();
                e.Handled = true;
                return;
            }
            if (e.KeyCode == Keys.Y && e.Control)
            {
                Redo();
                e.Handled = true;
                return;
            }

            if (e.KeyCode == Keys.G && e.Control)
            {
                // Distance mode is picked when "*STARTDIST*" appears anywhere in the text;
                // "*START*" is not a substring of "*STARTDIST*", so the two marker pairs do not
                // match each other's lines.
                bool isDist = Text.Contains("*STARTDIST*");

                string startMetacmd = "*START*";
                string endMetacmd = "*END*";
                if (isDist)
                {
                    startMetacmd = "*STARTDIST*";
                    endMetacmd = "*ENDDIST*";
                }

                // Finds the first line containing the start marker; if there is none, startLine
                // ends at Lines.Length.
                int startLine = 0;
                for (; startLine < Lines.Length && !Lines[startLine].Contains(startMetacmd); ++startLine)
                {
                }
                int endLine = startLine;
                for (; endLine < Lines.Length && !Lines[endLine].Contains(endMetacmd); ++endLine)
                {
                }
                ++startLine;
                --endLine;

                if (startLine >= Lines.Length || startLine >= Lines.Length)
                    return;

                System.Random random = new Random();
                // Distance mode writes one expression assigned to r; texture mode writes two
                // separately generated expressions for uv.x and uv.y.
                var replacement = isDist ? "r = " + RandomDistanceFunction(random, 0) + ";" :
                    "uv.x=" + RandomTextureFunction(random, 0) + ";uv.y=" + RandomTextureFunction(random, 0) + ";";

                // Only the line after the marker is swapped, even when it is empty or its text
                // also appears elsewhere. Assigning Text goes through OnTextChanged, which makes
                // this replacement an undo step.
                string[] lines = Lines;
                lines[startLine] = replacement;
                // Joined with '\n', the separator that OnTextChanged and ProcessAllLines expect
                // between lines.
                Text = string.Join("\n", lines);
                // Recolours every line, because the OnTextChanged raised by the assignment above
                // coloured only the caret's line.
                ProcessAllLines();
            }

            base.OnKeyDown(e);
        }

        /// <summary>
        /// Function wrapped around each generated term; one is drawn per nesting level and used for
        /// all of that level's terms.
        /// </summary>
        enum RandFunction
        {
            Cos,
            Sin,
            Smoothstep,
            Abs
        }
        enum RandOperation
        {
            Add,
            Sub,
            Mul,
            Div
        }
        /// <summary>
        /// Builds a random expression over r, a, p.x and p.y. Levels 0 and 1 join two to four
        /// terms, each applying the level's function to a deeper expression, and level 2 returns a
        /// single variable. Example: at depth 0 with two terms and Sin, a depth-1 result of
        /// "abs(r)*abs(p.x)" yields "sin(abs(r)*abs(p.x))+sin(...)". Output holds at most 4 × 4 =
        /// 16 variables.
        /// </summary>
        protected string RandomTextureFunction(System.Random rand, int depth)
        {
            if (depth >= 2)
            {
                string[] nodes = { "r", "a", "p.x", "p.y" };
                return nodes[rand.Next(nodes.Length)];
            }

            // The upper bound of Next is exclusive, so each level has 2, 3 or 4 terms.
            int nNodes = rand.Next(2, 5);
            // Draws an index over all four enum members, so each function is equally likely.
            RandFunction func = (RandFunction)rand.Next(Enum.GetValues(typeof(RandFunction)).Length);

            string fullOp = "";
            for (int n = 0; n < nNodes; ++n)
            {
                switch (func)
                {
                    case RandFunction.Cos: fullOp += "cos(" + RandomTextureFunction(rand, depth + 1) + ")"; break;
                    case RandFunction.Sin: fullOp += "sin(" + RandomTextureFunction(rand, depth + 1) + ")"; break;
                    // "#.0#" drops the leading zero and keeps one or two decimals, always with a
                    // dot, so 0.5 becomes ".5" and 0.001 becomes ".0".
                    case RandFunction.Smoothstep: fullOp += "smoothstep(" + RandomTextureFunction(rand, depth + 1) + ", 0.0, " + rand.NextDouble().ToString("#.0#", CultureInfo.InvariantCulture) + ")"; break;
                    case RandFunction.Abs: fullOp += "abs(" + RandomTextureFunction(rand, depth + 1) + ")"; break;
                }
                if (n < nNodes - 1)
                {
                    // "+" is listed three times, so half of all joins are additions and the rest
                    // split evenly among *, / and -.
                    string[] ops = { "+", "+", "+", "*", "/", "-" };
                    fullOp += ops[rand.Next(ops.Length)];
                }
            }

            return fullOp;
        }

        /// <summary>
        /// Same shape as RandomTextureFunction, but over q.x, q.y and q.z, with terms always joined
        /// by " + ".
        /// </summary>
        protected string RandomDistanceFunction(System.Random rand, int depth)
        {
            if (depth >= 2)
            {
                string[] nodes = { "q.x", "q.y", "q.z" };
                return nodes[rand.Next(nodes.Length)];
            }
            
            int nNodes = rand.Next(2, 5);
            RandFunction func = (RandFunction)rand.Next(Enum.GetValues(typeof(RandFunction)).Length);

            string fullOp = "";
            for (int n = 0; n < nNodes; ++n)
            {
                switch (func)
                {
                    case RandFunction.Cos: fullOp += "cos(" + RandomDistanceFunction(rand, depth + 1) + ")"; break;
                    case RandFunction.Sin: fullOp += "sin(" + RandomDistanceFunction(rand, depth + 1) + ")"; break;
                    case RandFunction.Smoothstep: fullOp += "smoothstep(" + RandomDistanceFunction(rand, depth + 1) + ", 0.0, " + rand.NextDouble().ToString("#.0#", CultureInfo.InvariantCulture) + ")"; break;
                    case RandFunction.Abs: fullOp += "abs(" + RandomDistanceFunction(rand, depth + 1) + ")"; break;
                }
                if (n < nNodes - 1)
                    fullOp += " + ";
            }

            return fullOp;
        }

        /// <summary>
        /// Records the edit for undo, then recolours the line holding the caret. The m_bPaint check
        /// makes calls raised during colouring or ProcessAllLines return at once; when the box is
        /// empty nothing is recorded and nothing is coloured.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            if (!m_bPaint || string.IsNullOrEmpty(Text))
                return;

            m_bPaint = false;

            // The baseline (the text before this edit) becomes the newest undo entry and the
            // current text becomes the new baseline; after a fresh edit the redo states no longer
            // apply, so they are cleared.
            if (!mIsUndo)
            {
                mRedoStack.Clear();
                mUndoList.Insert(0, mLastInfo);
                LimitUndo();
                mLastInfo = new UndoRedoInfo(Text, SelectionStart);
            }

            m_nContentLength = TextLength;
            int selStart = base.SelectionStart;
            int selLength = base.SelectionLength;

            // Scans back to just after the previous '\n' and forward to the next '\n' or the end.
            // Example: in "ab\ncd" with the caret at 4, the start stops at 3 and the end at 5,
            // giving the line "cd".
            m_LineStart = selStart;
            while (m_LineStart > 0 && Text[m_LineStart - 1] != '\n')
                m_LineStart--;

            m_LineEnd = selStart;
            while (m_LineEnd < Text.Length && Text[m_LineEnd] != '\n')
                m_LineEnd++;

            m_nLineLength = m_LineEnd - m_LineStart;
            m_CurrentLine = Text.Substring(m_LineStart, m_nLineLength);
            ProcessLine();
            m_bPaint = true;
            // The flag is restored before the base call, so TextChanged subscribers run with
            // painting and change tracking back on.
            base.OnTextChanged(e);
        }

        /// <summary>
        /// Colours one line by moving the selection: first the whole line in the comment colour or
        /// black, then each word found in m_Keywords in its group's colour. Example: for "float4 x
        /// = sin(t);" the words are float4, x, sin and t; with CodeColorCgfx loaded, float4 turns
        /// blue and sin dark red. It needs m_LineStart, m_nLineLength and m_CurrentLine set by the
        /// caller.
        /// </summary>
        private void ProcessLine()
        {
            int selStart = SelectionStart;

            // Comment lines are coloured whole and skip the keyword lookup, so words after the
            // marker keep the comment colour.
            if (EnableComments && !string.IsNullOrEmpty(Comment) && IsComment())
            {
                this.SelectionStart = m_LineStart;
                this.SelectionLength = this.m_nLineLength;
                this.SelectionColor = m_colorComment;
            }
            else
            {
                this.SelectionStart = m_LineStart;
                this.SelectionLength = this.m_nLineLength;
                this.SelectionColor = Color.Black;

                // Match indexes are relative to m_CurrentLine; adding m_LineStart turns them into
                // offsets in Text.
                for (Match keyword = m_KeywordsRegex.Match(m_CurrentLine); keyword.Success; keyword = keyword.NextMatch())
                {
                    TokenType TType;
                    if (m_Keywords.TryGetValue(keyword.Value, out TType))
                    {
                        this.SelectionStart = m_LineStart + keyword.Index;
                        this.SelectionLength = keyword.Length;
                        this.SelectionColor = m_KeywordColors[TType];
                    }
                }
            }

            // Puts the caret back with nothing selected and sets the colour at the caret, so text
            // typed next starts black instead of taking the last keyword colour.
            this.SelectionStart = selStart;
            this.SelectionLength = 0;
            this.SelectionColor = Color.Black;

            m_nCurSelection = selStart;
        }

        /// <summary>
        /// True only when the line, after leading whitespace, starts with the whole Comment string.
        /// Examples with "//": "   // x" is a comment; "x = 1; // y" and "  /" are not, the last
        /// because the line ends before both characters match.
        /// </summary>
        private bool IsComment()
        {
            int i = 0;
            for (; i < m_CurrentLine.Length; i++)
            {
                if (!Char.IsWhiteSpace(m_CurrentLine, i))
                    break;
            }

            int j = 0;
            for (; j < Comment.Length && i < m_CurrentLine.Length; j++, i++)
            {
                if (m_CurrentLine[i] != Comment[j])
                    return false;
            }
            return j == Comment.Length;
        }

        private void ProcessRegex(Regex regex, Color color)
        {
        }

        /// <summary>
        /// Recolours every line in order with painting suppressed, working out each line's start
        /// offset by summing the lengths of the lines before it.
        /// </summary>
        public void ProcessAllLines()
        {
            m_bPaint = false;

            int index = 0;
            int i = 0;
            int selStart = SelectionStart;

            while (i < Lines.Length)
            {
                m_CurrentLine = Lines[i];

                m_LineStart = index;
                m_LineEnd = m_LineStart + m_CurrentLine.Length;
                m_nLineLength = m_CurrentLine.Length;

                ProcessLine();

                ++i;
                // The +1 steps over the single '\n' between lines. Example: lines "ab" and "cd"
                // start at 0 and 3.
                index += m_CurrentLine.Length + 1;
            }

            m_bPaint = true;
        }

        #region Syntax highlighting

        /// <summary>
        /// Loads the shader word set with "//" comments. Each Add throws ArgumentException on a key
        /// already present, so a word may appear only once in the list. Lookups are case-sensitive,
        /// so entries such as "Typedef" and "tex2D" match only that exact spelling. Nothing here
        /// recolours, so existing text keeps its old colours until ProcessAllLines runs.
        /// </summary>
        public void CodeColorCgfx()
        {
            Comment = "//";

            m_KeywordColors[TokenType.Type] = Color.Blue;
            m_KeywordColors[TokenType.Keyword] = Color.Blue;
            m_KeywordColors[TokenType.Intrinsic] = Color.DarkRed;
            m_KeywordColors[TokenType.Keywordfx] = Color.Blue;
            // Special is the only group given a custom ARGB colour; it covers the first block of
            // words below.
            m_KeywordColors[TokenType.Special] = Color.FromArgb(200, 0, 200);

            // The words of an earlier setup go first: a reused box may switch language, and both
            // sets share words such as "in1".
            m_Keywords.Clear();
            m_Keywords.Add( "in1", TokenType.Special);
            m_Keywords.Add( "in2", TokenType.Special);
            m_Keywords.Add( "in3", TokenType.Special);
            m_Keywords.Add( "color", TokenType.Special);
            m_Keywords.Add( "color1", TokenType.Special);
            m_Keywords.Add( "color2", TokenType.Special);
            m_Keywords.Add( "tex1", TokenType.Special);
            m_Keywords.Add( "tex2", TokenType.Special);
            m_Keywords.Add( "tex3", TokenType.Special);
            m_Keywords.Add( "time", TokenType.Special);

            m_Keywords.Add( "bool", TokenType.Type);
            m_Keywords.Add( "int", TokenType.Type);
            m_Keywords.Add( "double", TokenType.Type);
            m_Keywords.Add( "float", TokenType.Type);
            m_Keywords.Add( "string", TokenType.Type);
            m_Keywords.Add( "bool1", TokenType.Type);
            m_Keywords.Add( "bool2", TokenType.Type);
            m_Keywords.Add( "bool3", TokenType.Type);
            m_Keywords.Add( "bool4", TokenType.Type);
            m_Keywords.Add( "int1", TokenType.Type);
            m_Keywords.Add( "int2", TokenType.Type);
            m_Keywords.Add( "int3", TokenType.Type);
            m_Keywords.Add( "int4", TokenType.Type);
            m_Keywords.Add( "uint1", TokenType.Type);
            m_Keywords.Add( "uint2", TokenType.Type);
            m_Keywords.Add( "uint3", TokenType.Type);
            m_Keywords.Add( "uint4", TokenType.Type);
            m_Keywords.Add( "half1", TokenType.Type);
            m_Keywords.Add( "half2", TokenType.Type);
            m_Keywords.Add( "half3", TokenType.Type);
            m_Keywords.Add( "half4", TokenType.Type);
            m_Keywords.Add( "float1", TokenType.Type);
            m_Keywords.Add( "float2", TokenType.Type);
            m_Keywords.Add( "float3", TokenType.Type);
            m_Keywords.Add( "float4", TokenType.Type);
            m_Keywords.Add( "double1", TokenType.Type);
            m_Keywords.Add( "double2", TokenType.Type);
            m_Keywords.Add( "double3", TokenType.Type);
            m_Keywords.Add( "double4", TokenType.Type);
            m_Keywords.Add( "vector", TokenType.Type);
            m_Keywords.Add( "float1x1", TokenType.Type);
            m_Keywords.Add( "float1x2", TokenType.Type);
            m_Keywords.Add( "float1x3", TokenType.Type);
            m_Keywords.Add( "float1x4", TokenType.Type);
            m_Keywords.Add( "float2x1", TokenType.Type);
            m_Keywords.Add( "float2x2", TokenType.Type);
            m_Keywords.Add( "float2x3", TokenType.Type);
            m_Keywords.Add( "float2x4", TokenType.Type);
            m_Keywords.Add( "float3x1", TokenType.Type);
            m_Keywords.Add( "float3x2", TokenType.Type);
            m_Keywords.Add( "float3x3", TokenType.Type);
            m_Keywords.Add( "float3x4", TokenType.Type);
            m_Keywords.Add( "float4x1", TokenType.Type);
            m_Keywords.Add( "float4x2", TokenType.Type);
            m_Keywords.Add( "float4x3", TokenType.Type);
            m_Keywords.Add( "float4x4", TokenType.Type);
            m_Keywords.Add( "matrix", TokenType.Type);

            m_Keywords.Add( "break", TokenType.Keyword);
            m_Keywords.Add( "buffer", TokenType.Keyword);
            m_Keywords.Add( "cbuffer", TokenType.Keyword);
            m_Keywords.Add( "const", TokenType.Keyword);
            m_Keywords.Add( "continue", TokenType.Keyword);
            m_Keywords.Add( "discard", TokenType.Keyword);
            m_Keywords.Add( "do", TokenType.Keyword);
            m_Keywords.Add( "else", TokenType.Keyword);
            m_Keywords.Add( "extern", TokenType.Keyword);
            m_Keywords.Add( "false", TokenType.Keyword);
            m_Keywords.Add( "for", TokenType.Keyword);
            m_Keywords.Add( "if", TokenType.Keyword);
            m_Keywords.Add( "in", TokenType.Keyword);
            m_Keywords.Add( "inline", TokenType.Keyword);
            m_Keywords.Add( "inout", TokenType.Keyword);
            m_Keywords.Add( "namespace", TokenType.Keyword);
            m_Keywords.Add( "nointerpolation", TokenType.Keyword);
            m_Keywords.Add( "out", TokenType.Keyword);
            m_Keywords.Add( "return", TokenType.Keyword);
            m_Keywords.Add( "register", TokenType.Keyword);
            m_Keywords.Add( "shared", TokenType.Keyword);
            m_Keywords.Add( "stateblock", TokenType.Keyword);
            m_Keywords.Add( "stateblock_state", TokenType.Keyword);
            m_Keywords.Add( "static", TokenType.Keyword);
            m_Keywords.Add( "struct", TokenType.Keyword);
            m_Keywords.Add( "switch", TokenType.Keyword);
            m_Keywords.Add( "tbuffer", TokenType.Keyword);
            m_Keywords.Add( "texture", TokenType.Keyword);
            m_Keywords.Add( "texture1d", TokenType.Keyword);
            m_Keywords.Add( "texture1darray", TokenType.Keyword);
            m_Keywords.Add( "texture2d", TokenType.Keyword);
            m_Keywords.Add( "texture2darray", TokenType.Keyword);
            m_Keywords.Add( "texture2dms", TokenType.Keyword);
            m_Keywords.Add( "texture2dmsarray", TokenType.Keyword);
            m_Keywords.Add( "texture3d", TokenType.Keyword);
            m_Keywords.Add( "texturecube", TokenType.Keyword);
            m_Keywords.Add( "texturecubearray", TokenType.Keyword);
            m_Keywords.Add( "true", TokenType.Keyword);
            m_Keywords.Add( "Typedef", TokenType.Keyword);
            m_Keywords.Add( "uniform", TokenType.Keyword);
            m_Keywords.Add( "void", TokenType.Keyword);
            m_Keywords.Add( "volatile", TokenType.Keyword);
            m_Keywords.Add( "while", TokenType.Keyword);

            m_Keywords.Add( "abs", TokenType.Intrinsic);
            m_Keywords.Add( "acos", TokenType.Intrinsic);
            m_Keywords.Add( "all", TokenType.Intrinsic);
            m_Keywords.Add( "any", TokenType.Intrinsic);
            m_Keywords.Add( "asfloat", TokenType.Intrinsic);
            m_Keywords.Add( "asin", TokenType.Intrinsic);
            m_Keywords.Add( "asint", TokenType.Intrinsic);
            m_Keywords.Add( "asuint", TokenType.Intrinsic);
            m_Keywords.Add( "atan", TokenType.Intrinsic);
            m_Keywords.Add( "atan2", TokenType.Intrinsic);
            m_Keywords.Add( "ceil", TokenType.Intrinsic);
            m_Keywords.Add( "clamp", TokenType.Intrinsic);
            m_Keywords.Add( "clip", TokenType.Intrinsic);
            m_Keywords.Add( "cos", TokenType.Intrinsic);
            m_Keywords.Add( "cosh", TokenType.Intrinsic);
            m_Keywords.Add( "cross", TokenType.Intrinsic);
            m_Keywords.Add( "ddx", TokenType.Intrinsic);
            m_Keywords.Add( "ddy", TokenType.Intrinsic);
            m_Keywords.Add( "degrees", TokenType.Intrinsic);
            m_Keywords.Add( "determinant", TokenType.Intrinsic);
            m_Keywords.Add( "distance", TokenType.Intrinsic);
            m_Keywords.Add( "dot", TokenType.Intrinsic);
            m_Keywords.Add( "exp", TokenType.Intrinsic);
            m_Keywords.Add( "exp2", TokenType.Intrinsic);
            m_Keywords.Add( "faceforward", TokenType.Intrinsic);
            m_Keywords.Add( "floor", TokenType.Intrinsic);
            m_Keywords.Add( "fmod", TokenType.Intrinsic);
            m_Keywords.Add( "frac", TokenType.Intrinsic);
            m_Keywords.Add( "frexp", TokenType.Intrinsic);
            m_Keywords.Add( "fwidth", TokenType.Intrinsic);
            m_Keywords.Add( "isfinite", TokenType.Intrinsic);
            m_Keywords.Add( "isinf", TokenType.Intrinsic);
            m_Keywords.Add( "isnan", TokenType.Intrinsic);
            m_Keywords.Add( "ldexp", TokenType.Intrinsic);
            m_Keywords.Add( "length", TokenType.Intrinsic);
            m_Keywords.Add( "lerp", TokenType.Intrinsic);
            m_Keywords.Add( "lit", TokenType.Intrinsic);
            m_Keywords.Add( "log", TokenType.Intrinsic);
            m_Keywords.Add( "log10", TokenType.Intrinsic);
            m_Keywords.Add( "log2", TokenType.Intrinsic);
            m_Keywords.Add( "max", TokenType.Intrinsic);
            m_Keywords.Add( "min", TokenType.Intrinsic);
            m_Keywords.Add( "modf", TokenType.Intrinsic);
            m_Keywords.Add( "mul", TokenType.Intrinsic);
            m_Keywords.Add( "noise", TokenType.Intrinsic);
            m_Keywords.Add( "normalize", TokenType.Intrinsic);
            m_Keywords.Add( "pow", TokenType.Intrinsic);
            m_Keywords.Add( "radians", TokenType.Intrinsic);
            m_Keywords.Add( "reflect", TokenType.Intrinsic);
            m_Keywords.Add( "refract", TokenType.Intrinsic);
            m_Keywords.Add( "round", TokenType.Intrinsic);
            m_Keywords.Add( "rsqrt", TokenType.Intrinsic);
            m_Keywords.Add( "saturate", TokenType.Intrinsic);
            m_Keywords.Add( "sign", TokenType.Intrinsic);
            m_Keywords.Add( "sin", TokenType.Intrinsic);
            m_Keywords.Add( "sincos", TokenType.Intrinsic);
            m_Keywords.Add( "sinh", TokenType.Intrinsic);
            m_Keywords.Add( "smoothstep", TokenType.Intrinsic);
            m_Keywords.Add( "sqrt", TokenType.Intrinsic);
            m_Keywords.Add( "step", TokenType.Intrinsic);
            m_Keywords.Add( "tan", TokenType.Intrinsic);
            m_Keywords.Add( "tanh", TokenType.Intrinsic);
            m_Keywords.Add( "tex1D", TokenType.Intrinsic);
            m_Keywords.Add( "tex1Dbias", TokenType.Intrinsic);
            m_Keywords.Add( "tex1Dgrad", TokenType.Intrinsic);
            m_Keywords.Add( "tex1Dlod", TokenType.Intrinsic);
            m_Keywords.Add( "tex1Dproj", TokenType.Intrinsic);
            m_Keywords.Add( "tex2D", TokenType.Intrinsic);
            m_Keywords.Add( "tex2Dbias", TokenType.Intrinsic);
            m_Keywords.Add( "tex2Dgrad", TokenType.Intrinsic);
            m_Keywords.Add( "tex2Dlod", TokenType.Intrinsic);
            m_Keywords.Add( "tex2Dproj", TokenType.Intrinsic);
            m_Keywords.Add( "tex3D", TokenType.Intrinsic);
            m_Keywords.Add( "tex3Dbias", TokenType.Intrinsic);
            m_Keywords.Add( "tex3Dgrad", TokenType.Intrinsic);
            m_Keywords.Add( "tex3Dlod", TokenType.Intrinsic);
            m_Keywords.Add( "tex3Dproj", TokenType.Intrinsic);
            m_Keywords.Add( "texCUBE", TokenType.Intrinsic);
            m_Keywords.Add( "texCUBEbias", TokenType.Intrinsic);
            m_Keywords.Add( "texCUBEgrad", TokenType.Intrinsic);
            m_Keywords.Add( "texCUBElod", TokenType.Intrinsic);
            m_Keywords.Add( "texCUBEproj", TokenType.Intrinsic);
            m_Keywords.Add( "transpose", TokenType.Intrinsic);
            m_Keywords.Add( "trunc", TokenType.Intrinsic);

            m_Keywords.Add( "sampler", TokenType.Keywordfx);
            m_Keywords.Add( "samplerstate", TokenType.Keywordfx);
            m_Keywords.Add( "SamplerComparisonState", TokenType.Keywordfx);
            m_Keywords.Add( "blendstate", TokenType.Keywordfx);
            m_Keywords.Add( "compile", TokenType.Keywordfx);
            m_Keywords.Add( "depthstencilstate", TokenType.Keywordfx);
            m_Keywords.Add( "depthstencilview", TokenType.Keywordfx);
            m_Keywords.Add( "geometryshader", TokenType.Keywordfx);
            m_Keywords.Add( "pass", TokenType.Keywordfx);
            m_Keywords.Add( "pixelshader", TokenType.Keywordfx);
            m_Keywords.Add( "rasterizerstate", TokenType.Keywordfx);
            m_Keywords.Add( "rendertargetview", TokenType.Keywordfx);
            m_Keywords.Add( "technique", TokenType.Keywordfx);
            m_Keywords.Add( "technique10", TokenType.Keywordfx);
            m_Keywords.Add( "vertexshader", TokenType.Keywordfx);

            m_Keywords.Add( "glslf", TokenType.Keywordfx);
            m_Keywords.Add( "glslv", TokenType.Keywordfx);
        }

        /// <summary>
        /// Loads the math expression word set with "#" comments. Keyword covers the variable names
        /// and Intrinsic covers the functions, including words such as "if", "and" and "not".
        /// Special is not set here, and no word here uses it.
        /// </summary>
        public void CodeColorMath()
        {
            Comment = "#";

            m_KeywordColors[TokenType.Type] = Color.Blue;
            m_KeywordColors[TokenType.Keyword] = Color.DarkBlue;
            m_KeywordColors[TokenType.Intrinsic] = Color.DarkRed;
            m_KeywordColors[TokenType.Keywordfx] = Color.Red;

            m_Keywords.Clear();
            m_Keywords.Add( "abs", TokenType.Intrinsic);
            m_Keywords.Add( "mod", TokenType.Intrinsic);
            m_Keywords.Add( "ipart", TokenType.Intrinsic);
            m_Keywords.Add( "fpart", TokenType.Intrinsic);
            m_Keywords.Add( "min", TokenType.Intrinsic);
            m_Keywords.Add( "max", TokenType.Intrinsic);
            m_Keywords.Add( "sqrt", TokenType.Intrinsic);
            m_Keywords.Add( "sin", TokenType.Intrinsic);
            m_Keywords.Add( "cos", TokenType.Intrinsic);
            m_Keywords.Add( "tan", TokenType.Intrinsic);
            m_Keywords.Add( "sinh", TokenType.Intrinsic);
            m_Keywords.Add( "cosh", TokenType.Intrinsic);
            m_Keywords.Add( "tanh", TokenType.Intrinsic);
            m_Keywords.Add( "asin", TokenType.Intrinsic);
            m_Keywords.Add( "acos", TokenType.Intrinsic);
            m_Keywords.Add( "atan", TokenType.Intrinsic);
            m_Keywords.Add( "log", TokenType.Intrinsic);
            m_Keywords.Add( "ln", TokenType.Intrinsic);
            m_Keywords.Add( "exp", TokenType.Intrinsic);
            m_Keywords.Add( "pow", TokenType.Intrinsic);
            m_Keywords.Add( "logn", TokenType.Intrinsic);
            m_Keywords.Add( "ceil", TokenType.Intrinsic);
            m_Keywords.Add( "floor", TokenType.Intrinsic);
            m_Keywords.Add( "deg", TokenType.Intrinsic);
            m_Keywords.Add( "rad", TokenType.Intrinsic);
            m_Keywords.Add( "rect2pol", TokenType.Intrinsic);
            m_Keywords.Add( "pol2rect", TokenType.Intrinsic);

            // "if" is an Intrinsic here, whereas the shader set lists it as a Keyword.
            m_Keywords.Add( "if", TokenType.Intrinsic);
            m_Keywords.Add( "select", TokenType.Intrinsic);
            m_Keywords.Add( "equal", TokenType.Intrinsic);
            m_Keywords.Add( "above", TokenType.Intrinsic);
            m_Keywords.Add( "below", TokenType.Intrinsic);
            m_Keywords.Add( "clip", TokenType.Intrinsic);
            m_Keywords.Add( "clamp", TokenType.Intrinsic);
            m_Keywords.Add( "rescale", TokenType.Intrinsic);
            m_Keywords.Add( "and", TokenType.Intrinsic);
            m_Keywords.Add( "or", TokenType.Intrinsic);
            m_Keywords.Add( "not", TokenType.Intrinsic);
            m_Keywords.Add( "length", TokenType.Intrinsic);
            m_Keywords.Add( "beat", TokenType.Intrinsic);
            m_Keywords.Add( "band", TokenType.Intrinsic);
            m_Keywords.Add( "waveform", TokenType.Intrinsic);
            m_Keywords.Add( "spectrum", TokenType.Intrinsic);

            m_Keywords.Add( "rand", TokenType.Intrinsic);
            m_Keywords.Add( "random", TokenType.Intrinsic);
            m_Keywords.Add( "srandom", TokenType.Intrinsic);
            m_Keywords.Add( "noise1", TokenType.Intrinsic);
            m_Keywords.Add( "noise2", TokenType.Intrinsic);
            m_Keywords.Add( "noise3", TokenType.Intrinsic);

            m_Keywords.Add( "numobjectsx", TokenType.Keyword);
            m_Keywords.Add( "numobjectsy", TokenType.Keyword);
            m_Keywords.Add( "numobjectsz", TokenType.Keyword);
            // in1 to in3 and time are Special in the shader set but Keyword here, so their colour
            // changes with the language.
            m_Keywords.Add( "in1", TokenType.Keyword);
            m_Keywords.Add( "in2", TokenType.Keyword);
            m_Keywords.Add( "in3", TokenType.Keyword);
            m_Keywords.Add( "in4", TokenType.Keyword);
            m_Keywords.Add( "in5", TokenType.Keyword);
            m_Keywords.Add( "aspect", TokenType.Keyword);
            m_Keywords.Add( "time", TokenType.Keyword);
            m_Keywords.Add( "deltatime", TokenType.Keyword);
            m_Keywords.Add( "perm", TokenType.Keyword);
            m_Keywords.Add( "permrand", TokenType.Keyword);
        }

        #endregion
    }
};
