/*
 * Label subclass that carries a printed field's layout and data settings (section, query and
 * parent ids, length, alignment, type, number format, dot-matrix font, background image, owner
 * object) alongside its normal text and position. Each property is a plain store over a private
 * field: the setter compares before assigning but raises no event and does no checks, so the
 * getter always returns the last value assigned.
 */
using System.Windows.Forms;

namespace PrjPrinter.Resources
{
    internal class PrnLabel : Label
    {
        /// <summary>
        /// Starts as an empty string, like _SkipPrint and _FieldAlaingMent, while _FieldType and
        /// _DotMatrixfnt start null, so readers of those two must allow for null on a label that
        /// was never configured.
        /// </summary>
        private string _InputValue = "";
        private int _Section;
        private int _QryID;
        private int _ParentID;
        private string _SkipPrint = "";
        private int _ID;
        private int _Length;
        private string _FieldAlaingMent = "";
        private string _FieldType;
        private int _NumFormat;
        private bool _WordDrop;
        private byte[] _BKimage;
        /// <summary>
        /// Backs the public FrontSpace property; the field and property names differ.
        /// </summary>
        private int _FntSpace;
        private string _DotMatrixfnt;
        /// <summary>
        /// Untyped owner reference; it is compared by reference, so only assigning a different
        /// instance replaces it.
        /// </summary>
        private object _ObjParent;
        private bool _GroupTotal;

        public object ObjParent
        {
            get { return this._ObjParent; }
            set { if (this._ObjParent != value) this._ObjParent = value; }
        }

        public string DotMatrixfnt
        {
            get { return this._DotMatrixfnt; }
            set { if (this._DotMatrixfnt != value) this._DotMatrixfnt = value; }
        }
        public int Section
        {
            get { return this._Section; }
            set { if (this._Section != value) this._Section = value; }
        }
        public int QryID
        {
            get { return this._QryID; }
            set { if (this._QryID != value) this._QryID = value; }
        }
        public int ParentID
        {
            get { return this._ParentID; }
            set { if (this._ParentID != value) this._ParentID = value; }
        }
        public int FrontSpace
        {
            get { return this._FntSpace; }
            set { if (this._FntSpace != value) this._FntSpace = value; }
        }
        public string SkipPrint
        {
            get { return this._SkipPrint; }
            set { if (this._SkipPrint != value) this._SkipPrint = value; }
        }
        public bool WordDrop
        {
            get { return this._WordDrop; }
            set { if (this._WordDrop != value) this._WordDrop = value; }
        }
        public bool GroupTotal
        {
            get { return this._GroupTotal; }
            set { if (this._GroupTotal != value) this._GroupTotal = value; }
        }
        public int ID
        {
            get { return this._ID; }
            set { if (this._ID != value) this._ID = value; }
        }
        public int Length
        {
            get { return this._Length; }
            set { if (this._Length != value) this._Length = value; }
        }
        public string FieldAlaingMent
        {
            get { return this._FieldAlaingMent; }
            set { if (this._FieldAlaingMent != value) this._FieldAlaingMent = value; }
        }
        public string FieldType
        {
            get { return this._FieldType; }
            set { if (this._FieldType != value) this._FieldType = value; }
        }
        public string InputValue
        {
            get { return this._InputValue; }
            set { if (this._InputValue != value) this._InputValue = value; }
        }
        public int NumFormat
        {
            get { return this._NumFormat; }
            set { if (this._NumFormat != value) this._NumFormat = value; }
        }
        /// <summary>
        /// The != test on an array compares references: an equal-content new array still replaces
        /// the stored one, and the array itself is held rather than copied, so later changes to it
        /// show through.
        /// </summary>
        public byte[] BKimage
        {
            get { return this._BKimage; }
            set { if (this._BKimage != value) this._BKimage = value; }
        }
        private void FormatText(bool wrapped)
        {
        }
    }
}
