// Stand-in for the HWP automation object. It is not a word processor: no layout and no file
// format, only a tiny in-memory document (paragraphs of list 0, a cursor, a selection, a chain
// of controls and the page setup) on which each call that clsExtM.Hwp.cs makes does its work.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace HwpObjectLib
{
    /// <summary>
    /// The document and the IHwpObject calls on it.
    /// </summary>
    public class HwpObject : IHwpObject
    {
        #region 문서 상태
        readonly List<StringBuilder> _paras = new List<StringBuilder>();
        readonly List<HwpCtrl> _ctrls = new List<HwpCtrl>();
        int _para, _pos;
        int[] _sel;
        List<string> _scan;
        int _scanAt;
        int _messageBoxMode;

        /// <summary>
        /// Private info that FindPrivateInfo knows: its item name and bit, and what it looks like.
        /// </summary>
        internal static readonly string[] PrivateItems = { "Resident", "Telephone", "Email" };
        static readonly Regex[] PrivatePatterns =
        {
            new Regex(@"(?<!\d)\d{6}-\d{7}(?!\d)"),
            new Regex(@"(?<!\d)0\d{1,2}-\d{3,4}-\d{4}(?!\d)"),
            new Regex(@"[\w.+-]+@[\w-]+(\.[\w-]+)+")
        };

        /// <summary>
        /// A document as HWP had opened it, from its paragraphs; controls come in with AddCtrl.
        /// </summary>
        public HwpObject(params string[] paragraphs)
        {
            foreach (var text in paragraphs)
                _paras.Add(new StringBuilder(text));
            if (_paras.Count == 0)
                _paras.Add(new StringBuilder());
            EditMode = 1;
            Commands = new List<string>();
            Applied = new List<HwpApplied>();
            PageDef = new HwpParameterSet();
            PageDef.SetItem("PaperWidth", 59528);
            PageDef.SetItem("PaperHeight", 84188);
            PageDef.SetItem("Landscape", 0);
            PageDef.SetItem("TopMargin", 5668);
            PageDef.SetItem("BottomMargin", 4252);
            PageDef.SetItem("LeftMargin", 8504);
            PageDef.SetItem("RightMargin", 8504);
            PageDef.SetItem("HeaderLen", 4252);
            PageDef.SetItem("FooterLen", 4252);
            PageDef.SetItem("GutterLen", 0);
        }

        /// <summary>The paragraphs, joined by "\r\n".</summary>
        public string Text { get { return string.Join("\r\n", _paras); } }

        /// <summary>The chain of controls, in anchor order.</summary>
        public IList<HwpCtrl> Ctrls { get { return _ctrls.AsReadOnly(); } }

        /// <summary>The names of the commands run, in order.</summary>
        public List<string> Commands { get; private set; }

        /// <summary>What StyleEx and CharShape applied, and to which range.</summary>
        public List<HwpApplied> Applied { get; private set; }

        /// <summary>The page setup (PageDef items).</summary>
        public HwpParameterSet PageDef { get; private set; }

        /// <summary>The private-info password; null until one is set.</summary>
        public string Password { get; internal set; }

        /// <summary>
        /// Puts a control into the chain at its anchor, after those anchored before or there.
        /// </summary>
        public HwpCtrl AddCtrl(string ctrlId, int para, int pos)
        {
            var ctrl = new HwpCtrl(this, ctrlId) { Para = para, Pos = pos };
            int at = _ctrls.FindIndex(c => c.Para > para || (c.Para == para && c.Pos > pos));
            _ctrls.Insert(at < 0 ? _ctrls.Count : at, ctrl);
            return ctrl;
        }
        #endregion

        #region IHwpObject
        public int EditMode { get; set; }

        public int SelectionMode { get { return _sel == null ? 0 : 1; } }

        public object HeadCtrl { get { return _ctrls.Count == 0 ? null : _ctrls[0]; } }

        public object LastCtrl { get { return _ctrls.Count == 0 ? null : _ctrls[_ctrls.Count - 1]; } }

        public bool IsPrivateInfoProtected { get { return !string.IsNullOrEmpty(Password); } }

        public bool SelectText(int spara, int spos, int epara, int epos)
        {
            _sel = new[] { spara, spos, epara, epos };
            _para = epara;
            _pos = epos;
            return true;
        }

        public bool MoveToField(string Field, object Text, object start, object select)
        {
            var field = _ctrls.Find(c => c.Name == Field);
            if (field == null)
                return false;
            _para = field.Para;
            _pos = field.Pos;
            return true;
        }

        public bool MovePos(object moveID, object Para, object pos)
        {
            switch (Convert.ToInt32(moveID))
            {
                case 2:
                    _para = 0;
                    _pos = 0;
                    return true;
                case 3:
                    _para = _paras.Count - 1;
                    _pos = _paras[_para].Length;
                    return true;
                default:
                    return false;
            }
        }

        public bool InitScan(object option, object Range, object spara, object spos, object epara, object epos)
        {
            _scan = PiecesOf(Convert.ToInt32(spara), Convert.ToInt32(spos), Convert.ToInt32(epara), Convert.ToInt32(epos));
            _scanAt = 0;
            return true;
        }

        public void ReleaseScan()
        {
            _scan = null;
        }

        /// <summary>
        /// The scanned range paragraph by paragraph: 2 with the first, 3 with each next one (every
        /// piece but the last ends with "\r\n"), then 1 at the end of the list; 0 with no scan.
        /// </summary>
        public int GetText(out string Text)
        {
            Text = string.Empty;
            if (_scan == null)
                return 0;
            if (_scanAt == _scan.Count)
                return 1;
            Text = _scan[_scanAt];
            return _scanAt++ == 0 ? 2 : 3;
        }

        public void GetPos(out int List, out int Para, out int pos)
        {
            List = 0;
            Para = _para;
            pos = _pos;
        }

        public bool SetPos(int List, int Para, int pos)
        {
            if (List != 0 || Para < 0 || Para >= _paras.Count || pos < 0 || pos > _paras[Para].Length)
                return false;
            _para = Para;
            _pos = pos;
            return true;
        }

        public void Run(string ActID)
        {
            Commands.Add(ActID);
            if (ActID == "Cancel")
                _sel = null;
            else if (ActID == "BreakPage")
                Insert("\r");
            else if (ActID == "TableResizeLeft")
            {
                HwpCtrl table = TableAtCursor();
                if (table != null)
                    table.Width -= 283;
            }
        }

        public object CreateAction(string actidstr)
        {
            return new HwpAction(this, actidstr);
        }

        public bool DeleteCtrl(object ctrl)
        {
            return _ctrls.Remove(ctrl as HwpCtrl);
        }

        public int SetMessageBoxMode(int Mode)
        {
            int previous = _messageBoxMode;
            _messageBoxMode = Mode;
            return previous;
        }

        public bool GetSelectedPos(out int slist, out int spara, out int spos, out int elist, out int epara, out int epos)
        {
            int[] range = _sel ?? new[] { _para, _pos, _para, _pos };
            slist = 0;
            spara = range[0];
            spos = range[1];
            elist = 0;
            epara = range[2];
            epos = range[3];
            return _sel != null;
        }

        public bool SetPrivateInfoPassword(string Password)
        {
            this.Password = Password;
            return true;
        }

        /// <summary>
        /// Selects the next private info of the kinds whose bits are set; returns its bit, 0 when none.
        /// </summary>
        public int FindPrivateInfo(int PrivateType, object PrivateString)
        {
            int found = FindNext(PrivatePatternsWhere(i => (PrivateType & (1 << i)) != 0));
            return found < 0 ? 0 : 1 << found;
        }

        public bool ProtectPrivateInfo(string PotectingChar, object PrivatePatternType)
        {
            return Mask(PotectingChar[0]);
        }
        #endregion

        #region 문서 작업
        /// <summary>
        /// Inserts at the cursor; "\r" starts a paragraph. Anchors after the cursor move with the text.
        /// </summary>
        internal void Insert(string text)
        {
            string[] parts = text.Replace("\r\n", "\r").Replace('\n', '\r').Split('\r');
            StringBuilder para = _paras[_para];
            string tail = para.ToString(_pos, para.Length - _pos);
            para.Length = _pos;
            para.Append(parts[0]);
            for (int i = 1; i < parts.Length; i++)
                _paras.Insert(_para + i, new StringBuilder(parts[i]));
            int last = _para + parts.Length - 1;
            int end = (parts.Length == 1 ? _pos : 0) + parts[parts.Length - 1].Length;
            _paras[last].Append(tail);
            foreach (var ctrl in _ctrls)
            {
                if (ctrl.Para > _para)
                    ctrl.Para += parts.Length - 1;
                else if (ctrl.Para == _para && ctrl.Pos > _pos)
                {
                    ctrl.Para = last;
                    ctrl.Pos += end - _pos;
                }
            }
            _para = last;
            _pos = end;
        }

        /// <summary>
        /// The private-info patterns whose index is wanted; the others are null.
        /// </summary>
        internal static Regex[] PrivatePatternsWhere(Predicate<int> wanted)
        {
            var patterns = new Regex[PrivatePatterns.Length];
            for (int i = 0; i < patterns.Length; i++)
                patterns[i] = wanted(i) ? PrivatePatterns[i] : null;
            return patterns;
        }

        /// <summary>
        /// Selects the next match forward from the cursor among the patterns that are not null, the
        /// earliest first; returns the index of its pattern, -1 when none.
        /// </summary>
        internal int FindNext(Regex[] patterns)
        {
            for (int p = _para; p < _paras.Count; p++)
            {
                string text = _paras[p].ToString();
                int from = p == _para ? Math.Min(_pos, text.Length) : 0;
                Match best = null;
                int which = -1;
                for (int i = 0; i < patterns.Length; i++)
                {
                    Match m = patterns[i] == null ? Match.Empty : patterns[i].Match(text, from);
                    if (m.Success && m.Length > 0 && (best == null || m.Index < best.Index))
                    {
                        best = m;
                        which = i;
                    }
                }
                if (best != null)
                {
                    SelectText(p, best.Index, p, best.Index + best.Length);
                    return which;
                }
            }
            return -1;
        }

        /// <summary>
        /// Masks every character of the selection; false when nothing is selected.
        /// </summary>
        internal bool Mask(char ch)
        {
            if (_sel == null)
                return false;
            for (int p = _sel[0]; p <= _sel[2]; p++)
            {
                int from = p == _sel[0] ? _sel[1] : 0;
                int to = p == _sel[2] ? _sel[3] : _paras[p].Length;
                for (int i = from; i < to; i++)
                    _paras[p][i] = ch;
            }
            return true;
        }

        /// <summary>
        /// Replaces every occurrence in every paragraph; anchors behind a replacement move with it.
        /// </summary>
        internal void ReplaceAll(string find, string replace)
        {
            for (int p = 0; p < _paras.Count; p++)
            {
                int at = _paras[p].ToString().IndexOf(find, StringComparison.Ordinal);
                while (at >= 0)
                {
                    _paras[p].Remove(at, find.Length).Insert(at, replace);
                    foreach (var ctrl in _ctrls)
                    {
                        if (ctrl.Para == p && ctrl.Pos >= at + find.Length)
                            ctrl.Pos += replace.Length - find.Length;
                    }
                    at = _paras[p].ToString().IndexOf(find, at + replace.Length, StringComparison.Ordinal);
                }
            }
        }

        internal void Apply(string action, HwpParameterSet items)
        {
            int[] range = _sel ?? new[] { _para, _pos, _para, _pos };
            Applied.Add(new HwpApplied { Action = action, SPara = range[0], SPos = range[1], EPara = range[2], EPos = range[3], Items = items });
        }

        internal HwpCtrl TableAtCursor()
        {
            return _ctrls.Find(c => c.CtrlID == "tbl" && c.Para == _para && c.Pos == _pos);
        }

        internal void AddFieldAtCursor(string name)
        {
            AddCtrl("%clk", _para, _pos).Name = name;
        }

        /// <summary>
        /// The range paragraph by paragraph; every piece but the last ends with "\r\n".
        /// </summary>
        List<string> PiecesOf(int spara, int spos, int epara, int epos)
        {
            var pieces = new List<string>();
            for (int p = spara; p <= epara; p++)
            {
                int from = p == spara ? spos : 0;
                int to = p == epara ? epos : _paras[p].Length;
                pieces.Add(_paras[p].ToString(from, to - from) + (p < epara ? "\r\n" : string.Empty));
            }
            return pieces;
        }
        #endregion
    }

    /// <summary>
    /// What one StyleEx or CharShape applied, and the range it was applied to.
    /// </summary>
    public class HwpApplied
    {
        public string Action;
        public int SPara, SPos, EPara, EPos;
        public HwpParameterSet Items;
    }

    /// <summary>
    /// A control in the chain: its id, its anchor, and a field's name or a table's size.
    /// </summary>
    public class HwpCtrl : IDHwpCtrlCode
    {
        readonly HwpObject _owner;

        internal HwpCtrl(HwpObject owner, string ctrlId)
        {
            _owner = owner;
            CtrlID = ctrlId;
        }

        public string CtrlID { get; private set; }
        public int Para { get; internal set; }
        public int Pos { get; internal set; }
        public string Name { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public int WidthRelTo { get; set; }
        public int HeightRelTo { get; set; }

        public object Next
        {
            get
            {
                int at = _owner.Ctrls.IndexOf(this);
                return at < 0 || at + 1 >= _owner.Ctrls.Count ? null : _owner.Ctrls[at + 1];
            }
        }

        public object GetAnchorPos(int type)
        {
            var anchor = new HwpParameterSet();
            anchor.SetItem("List", 0);
            anchor.SetItem("Para", Para);
            anchor.SetItem("Pos", Pos);
            return anchor;
        }
    }

    /// <summary>
    /// A set of named items; a child set is stored as an item.
    /// </summary>
    public class HwpParameterSet : IDHwpParameterSet
    {
        readonly Dictionary<string, object> _items = new Dictionary<string, object>();

        public object CreateItemSet(string itemid, string SetID)
        {
            var set = new HwpParameterSet();
            _items[itemid] = set;
            return set;
        }

        public object Item(string itemid)
        {
            object value;
            return _items.TryGetValue(itemid, out value) ? value : null;
        }

        public void SetItem(string itemid, object newVal)
        {
            _items[itemid] = newVal;
        }

        internal void CopyTo(HwpParameterSet target)
        {
            foreach (var item in _items)
                target.SetItem(item.Key, item.Value);
        }

        internal string Str(string itemid)
        {
            return Convert.ToString(Item(itemid));
        }
    }

    /// <summary>
    /// An action: GetDefault fills the set it is handed, Execute does the work the set asks for.
    /// </summary>
    public class HwpAction : IDHwpAction
    {
        readonly HwpObject _owner;
        readonly string _name;

        internal HwpAction(HwpObject owner, string name)
        {
            _owner = owner;
            _name = name;
        }

        public object CreateSet()
        {
            return new HwpParameterSet();
        }

        public int GetDefault(object param)
        {
            var set = (HwpParameterSet)param;
            if (_name == "PageSetup")
                _owner.PageDef.CopyTo((HwpParameterSet)set.CreateItemSet("PageDef", "PageDef"));
            HwpCtrl table = _name == "TablePropertyDialog" ? _owner.TableAtCursor() : null;
            if (table != null)
            {
                set.SetItem("Width", table.Width);
                set.SetItem("Height", table.Height);
                set.SetItem("WidthRelTo", table.WidthRelTo);
                set.SetItem("HeightRelTo", table.HeightRelTo);
            }
            return 1;
        }

        public bool Execute(object param)
        {
            var set = (HwpParameterSet)param;
            string find = set.Str("FindString");
            switch (_name)
            {
                case "InsertText":
                    _owner.Insert(set.Str("Text"));
                    return true;
                case "StyleEx":
                case "CharShape":
                    _owner.Apply(_name, set);
                    return true;
                case "RepeatFind":
                    return find.Length > 0 && _owner.FindNext(new[] { new Regex(Regex.Escape(find)) }) >= 0;
                case "AllReplace":
                    if (find.Length == 0)
                        return false;
                    _owner.ReplaceAll(find, set.Str("ReplaceString"));
                    return true;
                case "FindPrivateInfo":
                    return _owner.FindNext(HwpObject.PrivatePatternsWhere(i => set.Str(HwpObject.PrivateItems[i]) == "1")) >= 0;
                case "MarkPrivateInfo":
                    return _owner.Mask('*');
                case "PrivateInfoSetPassword":
                    _owner.Password = set.Str("Password");
                    return true;
                case "PrivateInfoChangePassword":
                    if (set.Str("Password") != _owner.Password)
                        return false;
                    _owner.Password = set.Str("ChangePassword");
                    return true;
                case "InsertFile":
                    if (!File.Exists(set.Str("FileName")))
                        return false;
                    _owner.Insert(File.ReadAllText(set.Str("FileName"), Encoding.UTF8));
                    return true;
                case "PageSetup":
                    ((HwpParameterSet)set.Item("PageDef")).CopyTo(_owner.PageDef);
                    return true;
                case "InsertFieldTemplate":
                    _owner.AddFieldAtCursor(set.Str("TemplateName"));
                    return true;
                default:
                    return false;
            }
        }

        public int PopupDialog(object param)
        {
            return 1;
        }
    }
}
