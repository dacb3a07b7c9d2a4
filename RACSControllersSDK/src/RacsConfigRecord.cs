using System;
using System.Collections.Generic;

namespace RACSControllersSDK
{
    /// <summary>
    /// The configuration of one controller: its reader id, default T&amp;A type and terminal RCP
    /// type, and the T&amp;A types, users, LCD strings and function keys it holds. ConfString gives
    /// the whole definition as CRLF-separated "Key=value" lines, the text pr602CreateConfig and
    /// the terminals take. Adding an item whose id is already held replaces it.
    /// </summary>
    public class RacsConfigRecord
    {
        private readonly List<RACSTAType> _taTypes = new List<RACSTAType>();
        private readonly List<RACSUser> _users = new List<RACSUser>();
        private readonly List<RACSLCDString> _lcdStrings = new List<RACSLCDString>();
        private readonly List<RACSFunctionKey> _functionKeys = new List<RACSFunctionKey>();

        public RacsConfigRecord(int readerId)
        {
            ReaderId = readerId;
        }

        public int ReaderId { get; set; }
        public int Type { get; set; }
        public int TermRcpType { get; set; }

        public void AddTaType(RACSTAType taType)
        {
            _taTypes.RemoveAll(t => t.ID == taType.ID);
            _taTypes.Add(taType);
            _taTypes.Sort();
        }

        public void AddUser(int userId, string card, string pin)
        {
            _users.RemoveAll(u => u.ID == userId);
            _users.Add(new RACSUser(userId, card, pin));
            _users.Sort();
        }

        public void AddLcdString(int id, int type, string text)
        {
            _lcdStrings.RemoveAll(s => s.ID == id && s.Type == type);
            _lcdStrings.Add(new RACSLCDString(id, type, text));
            _lcdStrings.Sort();
        }

        public void AddFunctionKey(int id, int nr, bool ext, int funId, int taType)
        {
            _functionKeys.RemoveAll(k => k.ID == id);
            _functionKeys.Add(new RACSFunctionKey(id, nr, ext, funId, taType));
            _functionKeys.Sort();
        }

        public void Clear()
        {
            _taTypes.Clear();
            _users.Clear();
            _lcdStrings.Clear();
            _functionKeys.Clear();
        }

        /// <summary>
        /// The reader's own settings only, without its lists.
        /// </summary>
        public string BasicConfString()
        {
            return String.Format("ReaderID={0}\r\nType={1}\r\nTermRCPType={2}", ReaderId, Type, TermRcpType);
        }

        public string ConfString()
        {
            List<string> lines = new List<string>();
            lines.Add(BasicConfString());
            foreach (RACSTAType taType in _taTypes)
                lines.Add(taType.ConfString());
            foreach (RACSUser user in _users)
                lines.Add(user.ConfString());
            foreach (RACSLCDString lcdString in _lcdStrings)
                if (lcdString.ConfString() != String.Empty)
                    lines.Add(lcdString.ConfString());
            foreach (RACSFunctionKey functionKey in _functionKeys)
                lines.Add(functionKey.ConfString());
            return String.Join("\r\n", lines.ToArray());
        }
    }
}
