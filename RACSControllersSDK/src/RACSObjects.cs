/*
 * Model the records exchanged with access controllers: events parsed from semicolon-separated log
 * lines, plus function keys, inputs, outputs, LCD strings, TA types and users, each of which
 * renders itself as key=value configuration text through ConfString. RACSEvent is built either
 * from separate values or by parsing one line, and can print itself with an optional picture as
 * Base64. The seven record classes each implement IComparable on one field, some ascending and
 * some descending, so List.Sort orders them in different directions. RACSRTATProxy offers static
 * session and discovery calls that return fixed results and a fixed list of four controllers.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace RACSControllersSDK
{
    /// <summary>
    /// One controller event; the picture is set only by the last value constructor or by a sixth
    /// field in a parsed line, and it has no setter.
    /// </summary>
    public class RACSEvent : IComparable<RACSEvent>
    {
        private DateTime _eventDate;
        private RACSEventSource _eventPlace;
        private int _subsystemID;
        private int _controllerID;
        private int _eventCode;
        private int _taCode;
        private int _userID;
        /// <summary>
        /// Null unless a picture was supplied; ToStringWithPicture checks it before appending
        /// Base64 text.
        /// </summary>
        private PictureDescriptor _picture;

        public RACSEvent(DateTime evDate, RACSEventSource evPlace, int ctrID, int usrID, int evcode, int taCode)
        {
            _eventDate = evDate;
            _eventPlace = evPlace;
            _controllerID = ctrID;
            _userID = usrID;
            _eventCode = evcode;
            _taCode = taCode;
            // This constructor takes no subsystem, so the subsystem defaults to 0 and no picture
            // is attached.
            _subsystemID = 0;
            _picture = null;
        }

        public RACSEvent(DateTime evDate, int subsystem, RACSEventSource evPlace, int ctrID, int usrID, int evcode, int taCode)
        {
            _eventDate = evDate;
            _eventPlace = evPlace;
            _controllerID = ctrID;
            _userID = usrID;
            _eventCode = evcode;
            _taCode = taCode;
            _subsystemID = subsystem;
            _picture = null;
        }


        public RACSEvent(DateTime evDate, int subsystem, RACSEventSource evPlace, int ctrID, int usrID, int evcode, int taCode, PictureDescriptor pictdescr)
        {
            _eventDate = evDate;
            _eventPlace = evPlace;
            _controllerID = ctrID;
            _userID = usrID;
            _eventCode = evcode;
            _taCode = taCode;
            _subsystemID = subsystem;
            _picture = pictdescr;
        }

        /// <summary>
        /// Parses a line of at least five semicolon-separated fields, each trimmed and stripped of
        /// a two-character prefix before its value is read. Fewer than five fields throws
        /// IndexOutOfRangeException, and a non-numeric or out-of-range number makes Convert.ToInt16
        /// throw FormatException or OverflowException.
        /// </summary>
        public RACSEvent(String eventLine)
        {
            String[] lineParts = eventLine.Split(';');
            // After the prefix, the date is read by fixed positions: day, month, two-digit year,
            // hour, minute and second, each two digits with one separator character of any kind
            // between them.
            String dateStr = lineParts[0].Trim().Substring(2);
            
            Int32 dd = Convert.ToInt16(dateStr.Substring(0, 2));
            Int32 mm = Convert.ToInt16(dateStr.Substring(3, 2));
            // The two year digits are added to 2000, so parsed years fall in 2000 through 2099.
            Int32 yy = 2000 + Convert.ToInt16(dateStr.Substring(6, 2));
            Int32 hh = Convert.ToInt16(dateStr.Substring(9, 2));
            Int32 min = Convert.ToInt16(dateStr.Substring(12, 2));
            Int32 ss = Convert.ToInt16(dateStr.Substring(15, 2));

            // DateTime throws ArgumentOutOfRangeException on an impossible field, such as month 13
            // or day 31 in a 30-day month.
            _eventDate = new DateTime(yy, mm, dd, hh, min, ss);

            // The first character after the prefix picks the source, with any letter other than T,
            // K or S giving UNKNOWN, and the rest is the controller number, e.g. "T12" gives
            // EXTERNAL_TERMINAL and controller 12. An empty value throws on Substring(0, 1).
            String srcStr = lineParts[1].Trim().Substring(2);

            if (srcStr.Substring(0, 1) == "T")
            {
                _eventPlace = RACSEventSource.EXTERNAL_TERMINAL;
            }
            else if (srcStr.Substring(0, 1) == "K")
            {
                _eventPlace = RACSEventSource.INTERNAL_TERMINAL;
            }
            else if (srcStr.Substring(0, 1) == "S")
            {
                _eventPlace = RACSEventSource.SYSTEM;
            }
            else
            {
                _eventPlace = RACSEventSource.UNKNOWN;
            }

            _controllerID = Convert.ToInt16(srcStr.Substring(1));

            String users = lineParts[2].Trim().Substring(2);

            _userID = Convert.ToInt16(users);

            String evcode = lineParts[3].Trim().Substring(2);

            _eventCode = Convert.ToInt16(evcode);

            String tacode = lineParts[4].Trim().Substring(2);

            _taCode = Convert.ToInt16(tacode);

            // Lines parsed here carry no subsystem, so it is 0; the overload that takes a
            // subsystem sets it after parsing.
            _subsystemID = 0;

            // The picture field is optional and, unlike the others, is not trimmed; a value
            // shorter than two characters means no picture, otherwise the text after its prefix
            // goes to PictureDescriptor with an empty second argument.
            if (lineParts.Length > 5)
            {
                if (lineParts[5].Length < 2)
                {
                    _picture = null;
                }
                else
                {
                    String pictstr = lineParts[5].Substring(2);
                    _picture = new PictureDescriptor(pictstr,String.Empty);
                }
            }
            else
            {
                _picture = null;
            }
        }

        /// <summary>
        /// Same parsing as the single-argument constructor, but the subsystem comes from the caller
        /// instead of the line.
        /// </summary>
        public RACSEvent(String eventLine, Int32 subsystem)
        {
            String[] lineParts = eventLine.Split(';');
            String dateStr = lineParts[0].Trim().Substring(2);
   
            Int32 dd = Convert.ToInt16(dateStr.Substring(0, 2));
            Int32 mm = Convert.ToInt16(dateStr.Substring(3, 2));
            Int32 yy = 2000 + Convert.ToInt16(dateStr.Substring(6, 2));
            Int32 hh = Convert.ToInt16(dateStr.Substring(9, 2));
            Int32 min = Convert.ToInt16(dateStr.Substring(12, 2));
            Int32 ss = Convert.ToInt16(dateStr.Substring(15, 2));

            _eventDate = new DateTime(yy, mm, dd, hh, min, ss);

            String srcStr = lineParts[1].Trim().Substring(2);

            if (srcStr.Substring(0, 1) == "T")
            {
                _eventPlace = RACSEventSource.EXTERNAL_TERMINAL;
            }
            else if (srcStr.Substring(0, 1) == "K")
            {
                _eventPlace = RACSEventSource.INTERNAL_TERMINAL;
            }
            else if (srcStr.Substring(0, 1) == "S")
            {
                _eventPlace = RACSEventSource.SYSTEM;
            }
            else
            {
                _eventPlace = RACSEventSource.UNKNOWN;
            }

            _controllerID = Convert.ToInt16(srcStr.Substring(1));

            String users = lineParts[2].Trim().Substring(2);

            _userID = Convert.ToInt16(users);

            String evcode = lineParts[3].Trim().Substring(2);

            _eventCode = Convert.ToInt16(evcode);

            String tacode = lineParts[4].Trim().Substring(2);

            _taCode = Convert.ToInt16(tacode);

            if (lineParts.Length > 5)
            {
                if (lineParts[5].Length < 2)
                {
                    _picture = null;
                }
                else
                {
                    String pictstr = lineParts[5].Substring(2);
                    _picture = new PictureDescriptor(pictstr, String.Empty);
                }
            }
            else
            {
                _picture = null;
            }
            _subsystemID = subsystem;
        }

        public override String ToString()
        {
            // Placeholder {6} is the subsystem, listed out of argument order so that it prints
            // between source and controller.
            return String.Format("Date: {0} Source: {1}, Subsystem: {6}, Controller: {2}, User: {3}, Event code: {4}, T&A Code: {5}",
                _eventDate, _eventPlace, _controllerID, _userID, _eventCode, _taCode, _subsystemID);
        }

        /// <summary>
        /// Returns the same text as ToString, followed by "::" and the picture as Base64 when there
        /// is one. In Base64 mode the stored string is used; in any other mode Picture is encoded
        /// as a byte array.
        /// </summary>
        public String ToStringWithPicture(RACSEvent evt)
        {
            String evStr = String.Format("Date: {0} Source: {1}, Subsystem: {6}, Controller: {2}, User: {3}, Event code: {4}, T&A Code: {5}",
                _eventDate, _eventPlace, _controllerID, _userID, _eventCode, _taCode, _subsystemID);
            if (_picture == null)
            {
                return evStr;
            }
            else
            {
                String b64Str = _picture.Mode == PictureDescriptor.PictureMode.Base64 ?
                    _picture.PictureBase64 : Convert.ToBase64String((_picture.Picture as System.Byte[]));
                String pictStr = _picture != null ? b64Str : "NO_PICTURE";
                return String.Format("{0}::{1}", evStr, pictStr);
            }
        }
        //-----------------------------------------------------------
        public Int32 EventCode
        {
            get { return _eventCode; }
            set { _eventCode = value; }
        }

        public Int32 TACode
        {
            get { return _taCode; }
            set { _taCode = value; }
        }

        public Int32 ControllerID
        {
            get { return _controllerID; }
            set { _controllerID = value; }
        }

        public Int32 SubsystemID
        {
            get { return _subsystemID; }
            set { _subsystemID = value; }
        }

        public RACSEventSource EventPlace
        {
            get { return _eventPlace; }
            set { _eventPlace = value; }
        }

        public DateTime EventDate
        {
            get { return _eventDate; }
            set { _eventDate = value; }
        }

        public Int32 UserID
        {
            get { return _userID; }
            set { _userID = value; }
        }
        //------------------------------------------------------------
        public  PictureDescriptor Picture
        {
            get { return _picture; }
        }
        //------------------------------------------------------------
        public Int32 CompareTo(RACSEvent other)
        {
            // Compares other against this, so sorting puts the newest events first.
            return other._eventDate.CompareTo(_eventDate);
        }
    }
    //------------------------------------------------------------
    public class RACSFunctionKey : IComparable<RACSFunctionKey>
    {
        private Int32 _id;
        private Int32 _number;
        private String _name;
        private Boolean _external;
        private Int32 _funID;
        private Int32 _TAPassType;

        /// <summary>
        /// External keys get the Term0 suffix and all others Term1; this name prefixes every key
        /// that ConfString emits.
        /// </summary>
        public RACSFunctionKey(Int32 id, Int32 nr, Boolean ext, Int32 fn, Int32 passType)
        {
            _id = id;
            _number = nr;
            _external = ext;
            if (_external)
            {
                _name = String.Format("F{0}Term0", _number);
            }
            else
            {
                _name = String.Format("F{0}Term1", _number);
            }
            _funID = fn;
            _TAPassType = passType;
        }

        public String ConfString()
        {
            // Two CRLF-separated lines, e.g. key 3, external, function 5 and pass type 2 give
            // "F3Term0Fun=5" and "F3Term0DT=2".
            String confstr = String.Format("{0}Fun={1}\r\n{0}DT={2}", _name, _funID, _TAPassType);
            return confstr;
        }
        public Int32 TAPassType { get { return _TAPassType; } set { _TAPassType = value; } }
        public Int32 FunID { get { return _funID; } set { _funID = value; } }
        public String Name { get { return _name; } }
        public Int32 ID { get { return _id; } }
        public Int32 CompareTo(RACSFunctionKey other)
        {
            // Reversed comparison, so sorting gives descending ID.
            return other._id.CompareTo(_id);
        }
    }
    //------------------------------------------------------------------
    public class RACSInput : IComparable<RACSInput>
    {
        private Int32 _id;
        private String _name;
        private Boolean _type;
        private Int32 _funID;
        private Int32 _TAPassType;

        public RACSInput(Int32 id, Boolean type, Int32 fn, Int32 passType)
        {
            _id = id;
            // The name uses upper-case IN, while the configuration keys use In and SelIn.
            _name = String.Format("IN{0}", _id);
            _type = type;
            _funID = fn;
            _TAPassType = passType;
        }

        public String ConfString()
        {
            // The Boolean type is written as 1 or 0 via Convert.ToInt16, e.g. id 2, function 7,
            // pass type 1 and type true give In2FunID=7, SelIn2DT=1 and In2Type=1 on three
            // CRLF-separated lines.
            String confstr = String.Format("In{0}FunID={1}\r\nSelIn{0}DT={2}\r\nIn{0}Type={3}",
                _id, _funID, _TAPassType,Convert.ToInt16(_type));
            return confstr;
        }
        public  Int32 TAPassType { get { return _TAPassType; } set { _TAPassType = value; } }
        public  Int32 FunID { get { return _funID; } set { _funID = value; } }
        public  Boolean Type { get { return _type; } set { _type = value; } }
        public  String Name { get { return _name; } }
        public  Int32 ID {get { return _id; }}
        public  Int32 CompareTo(RACSInput other)
        {
            // Reversed comparison, so sorting gives descending ID.
            return other._id.CompareTo(_id);
        }
    }
    //------------------------------------------------------------------
    public class RACSLCDString : IComparable<RACSLCDString>
    {
        private Int32 _id;
        private Int32 _type;
        private String _text;

        public RACSLCDString(Int32 id, Int32 tp, String txt)
        {
            _id = id;
            _type = tp;
            _text = txt;
        }

        public String ConfString()
        {
            // Type 1 writes an SLCD_ key and type 2 an S602Fn key; any other type yields an empty
            // string rather than a line.
            if (_type == 1)
                return String.Format("SLCD_{0}={1}", _id, _text);
            else if (_type == 2)
                return String.Format("S602Fn{0}={1}", _id, _text);
            else
                return String.Empty;
        }
        //-----------------------------------------------------
        public Int32 ID { get { return _id; } }
        public Int32 Type { get { return _type; } }
        public String LCDText { get { return _text; } set { _text = value; } }
        /// <summary>
        /// Recomputed on every read, so it reflects changes made through LCDText.
        /// </summary>
        public String ConfStr { get { return ConfString(); } }
        //-----------------------------------------------------
        public Int32 CompareTo(RACSLCDString other)
        {
            // Ascending by ID, unlike the input, output and function key classes.
            return _id.CompareTo(other._id);
        }
    }
    //--------------------------------------------------------
    public class RACSOutput : IComparable<RACSOutput>
    {
        private Int32 _id;
        private String _name;
        private Int32 _funID;

        public RACSOutput(Int32 id, Int32 fn)
        {
            _id = id;
            // Output 1 is named REL1 and any other output IO plus its number, but ConfString
            // writes a Rel key for every ID.
            if (_id == 1) 
            {
                _name = "REL1";
            }
            else
            {
                _name = String.Format("IO{0}", _id);
            }
            _funID = fn;
        }

        public String ConfString()
        {
            String confstr = String.Format("Rel{0}FunID={1}", _id, _funID);
            return confstr;
        }

        public Int32 FunID { get { return _funID; } set { _funID = value; } }
        public String Name { get { return _name; } }
        public Int32 ID { get { return _id; } }
        public Int32 CompareTo(RACSOutput other)
        {
            // Reversed comparison, so sorting gives descending ID.
            return other._id.CompareTo(_id);
        }
    }
    //--------------------------------------------------------------

    public class RACSRTATProxy
    {
        public static void CloseSession()
        {
            // Returns at once with no other action.
            return;
        }
        //-----------------------------------------------------
        public static Boolean OpenSession()
        {
            // Reports success unconditionally, as PingTest does.
            return true;
        }
        //-----------------------------------------------------
        public static Boolean PingTest()
        {
            return true;
        }
        //-----------------------------------------------------
        public static List<RACSController> FindAllControllers()
        {
        	// Builds four controllers numbered 1 to 4; each name joins the number, an address
        	// ending in that number and the port, and the same address and port are also passed as
        	// separate arguments.
        	List<RACSController> ctrlLst = new List<RACSController>();
            for (int i = 1; i < 5; i++)
            {
                RACSController ctr = new RACSController(string.Format("RTAT_{0}_{1}:{2}", i, string.Format("192.168.0.{0}", i), 23456),
                    RACSControllerType.RTAT, i, string.Format("192.168.0.{0}", i), 23456);
                ctrlLst.Add(ctr);
            }
            return ctrlLst;
        }
        //------------------------------------------------------
        public static Int32 RTATUpdateConfigDefinition(StringBuilder stringBuilder, string ip, int port)
        {
            // Returns 0 whatever the arguments are.
            return 0;
        }
    }
    public class RACSTAType : IComparable<RACSTAType>
    {
        private Int32 _id;
        private String _name;

        public RACSTAType(Int32 id, String nm)
        {
            _id = id;
            _name = nm;
        }
        //-------------------------------
        public Int32 ID { get { return _id; } }
        public String Name
        {
            get { return _name; }
            set { _name = value; }
        }
        //-------------------------------
        public String ConfString()
        {
            // For example, ID 4 named Break gives DTNAME4=Break.
            String confstr = String.Format("DTNAME{0}={1}", _id, _name);
            return confstr;
        }
        //-------------------------------
        public Int32 CompareTo(RACSTAType other)
        {
            // Ascending by ID.
            return _id.CompareTo(other._id);
        }
    }
    public class RACSUser : IComparable<RACSUser>
    {
        private Int32 _id;
        private String _cardCode;
        private String _pin;
        private String _taid;
        private Int32 _group;
        private Boolean _activePeriod;
        private DateTime _periodFrom;
        private DateTime _periodTo;

        /// <summary>
        /// Without a group or period, the user gets group 0, an inactive period and default
        /// DateTime bounds; only the four-argument constructor sets the TA ID, so EmployeeTAID is
        /// null for users built any other way.
        /// </summary>
        public RACSUser(Int32 id, String cCode, String pin)
        {
            _id = id;
            _cardCode = cCode;
            _pin = pin;
            _group = 0;
            _activePeriod = false;
            _periodFrom = new DateTime();
            _periodTo = new DateTime();
        }

        public RACSUser(Int32 id, String cCode, String pin,String taid)
        {
            _id = id;
            _cardCode = cCode;
            _pin = pin;
            _group = 0;
            _activePeriod = false;
            _periodFrom = new DateTime();
            _periodTo = new DateTime();
            _taid = taid;
        }

        public RACSUser(Int32 id, String cCode, String pin, Int32 grp, Boolean actPeriod, DateTime pFrom, DateTime pTo)
        {
            _id = id;
            _cardCode = cCode;
            _pin = pin;
            _group = grp;
            _activePeriod = actPeriod;
            _periodFrom = pFrom;
            _periodTo = pTo;
        }

        public String ConfString()
        {
            // Values are semicolon-joined after USERn=; the active flag becomes 1 or 0, and both
            // bounds become OLE Automation dates, which is 0 for a default DateTime. For example,
            // ID 7, card ABC, PIN 1234, group 2, inactive, with default dates gives
            // USER7=ABC;1234;2;0;0;0.
            String confstr = String.Format("USER{0}={1};{2};{3};{4};{5};{6}",
                _id, _cardCode, _pin, _group, Convert.ToInt16(_activePeriod), _periodFrom.ToOADate(), _periodTo.ToOADate());
            return confstr;
        }

        public DateTime PeriodTo { get { return _periodTo; } set { _periodTo = value; } }
        public DateTime PeriodFrom { get { return _periodFrom; } set { _periodFrom = value; } }
        public Boolean ActivePeriod { get { return _activePeriod; } set { _activePeriod = value; } }
        public String CardCode { get { return _cardCode; } set { _cardCode = value; } }
        public String PIN { get { return _pin; } set { _pin = value; } }
        public Int32 Group { get { return _group; } set { _group = value; } }
        public Int32 ID { get { return _id; } }
        public String EmployeeTAID { get { return _taid; } }
        public Int32 CompareTo(RACSUser other)
        {
            // Ascending by ID.
            return _id.CompareTo(other._id);
        }
    }
}
