/*
 * Declares COM interop interfaces for driving the object behind IHwpObject, along with its
 * actions, parameter sets and control codes. Each interface is a ComImport type identified by its
 * Guid, so the runtime binds it to an existing COM object instead of managed code. Every member
 * carries the dispatch ID the server expects. Results marshalled as IDispatch come back typed as
 * object and must be cast to one of these interfaces before their members can be called.
 * Parameters marked UnmanagedType.Struct travel as VARIANTs.
 */
using System;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace HwpObjectLib
{
    /// <summary>
    /// The Guid must equal the interface ID the server exposes. Casting a COM object to this type
    /// queries for that ID and throws InvalidCastException if the object lacks it.
    /// </summary>
    [Guid("1BE3D304-747E-4702-B02A-3F23B1A6F53C")]
    [ComImport]
    public interface IDHwpAction
    {
        [DispId(15000)]
        int GetDefault([In, MarshalAs(UnmanagedType.IDispatch)] object param);

        [DispId(15001)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreateSet();

        [DispId(15002)]
        bool Execute([In, MarshalAs(UnmanagedType.IDispatch)] object param);

        [DispId(15003)]
        int PopupDialog([In, MarshalAs(UnmanagedType.IDispatch)] object param);
    }

    [Guid("599CBB08-7780-4F3B-8ADA-7F2ECFB57181")]
    [ComImport]
    public interface IDHwpParameterSet
    {

        [DispId(15002)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreateItemSet([In, MarshalAs(UnmanagedType.BStr)] string itemid, [In, MarshalAs(UnmanagedType.BStr)] string SetID);

        /// <summary>
        /// The item's VARIANT arrives as a boxed managed value, so callers cast it to the type they
        /// expect.
        /// </summary>
        [DispId(15005)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Item([In, MarshalAs(UnmanagedType.BStr)] string itemid);

        /// <summary>
        /// newVal is packed into a VARIANT from its runtime type, so a boxed int and a string reach
        /// the server as different VARIANT types.
        /// </summary>
        [DispId(15010)]
        void SetItem([In, MarshalAs(UnmanagedType.BStr)] string itemid, [In, MarshalAs(UnmanagedType.Struct)] object newVal);
    }

    [Guid("46BB1DBE-1919-4B84-A12C-55C051EA689F")]
    [ComImport]
    public interface IDHwpCtrlCode
    {
        [DispId(2)]
        string CtrlID
        {
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// The following control comes back as IDispatch, so cast it to IDHwpCtrlCode to read its
        /// CtrlID and Next in turn.
        /// </summary>
        [DispId(4)]
        object Next
        {
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(15000)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetAnchorPos(int type);
    }

    [Guid("5E6A8276-CF1C-42B8-BCED-319548B02AF6")]
    [ComImport]
    public interface IHwpObject
    {
        /// <summary>
        /// Getter and setter share DispId 3, so reads and writes address the same dispatch
        /// property.
        /// </summary>
        [DispId(3)]
        int EditMode
        {
            [DispId(3)]
            get;
            [DispId(3)]
            [param: In]
            set;
        }

        [DispId(4)]
        int SelectionMode
        {
            [DispId(4)]
            get;
        }

        [DispId(9)]
        object HeadCtrl
        {
            [DispId(9)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(10)]
        object LastCtrl
        {
            [DispId(10)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(16)]
        bool IsPrivateInfoProtected
        {
            [DispId(16)]
            get;
        }

        [DispId(10004)]
        bool SelectText(int spara, int spos, int epara, int epos);

        [DispId(10006)]
        bool MoveToField([In, MarshalAs(UnmanagedType.BStr)] string Field, [In, MarshalAs(UnmanagedType.Struct)] object Text, [In, MarshalAs(UnmanagedType.Struct)] object start, [In, MarshalAs(UnmanagedType.Struct)] object select);

        [DispId(10016)]
        bool MovePos([In, MarshalAs(UnmanagedType.Struct)] object moveID, [In, MarshalAs(UnmanagedType.Struct)] object Para, [In, MarshalAs(UnmanagedType.Struct)] object pos);

        [DispId(10017)]
        bool InitScan([In, MarshalAs(UnmanagedType.Struct)] object option, [In, MarshalAs(UnmanagedType.Struct)] object Range, [In, MarshalAs(UnmanagedType.Struct)] object spara, [In, MarshalAs(UnmanagedType.Struct)] object spos, [In, MarshalAs(UnmanagedType.Struct)] object epara, [In, MarshalAs(UnmanagedType.Struct)] object epos);

        [DispId(10018)]
        void ReleaseScan();

        [DispId(10019)]
        int GetText([MarshalAs(UnmanagedType.BStr)] out string Text);

        [DispId(10020)]
        void GetPos(out int List, out int Para, out int pos);

        /// <summary>
        /// Its three parameters match GetPos's out values in order, so a position read there can be
        /// passed straight back here.
        /// </summary>
        [DispId(10021)]
        bool SetPos(int List, int Para, int pos);

        [DispId(10026)]
        void Run([In, MarshalAs(UnmanagedType.BStr)] string ActID);

        [DispId(10031)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreateAction([In, MarshalAs(UnmanagedType.BStr)] string actidstr);

        [DispId(10033)]
        bool DeleteCtrl([In, MarshalAs(UnmanagedType.IDispatch)] object ctrl);

        [DispId(30099)]
        int SetMessageBoxMode(int Mode);

        [DispId(30105)]
        bool GetSelectedPos(out int slist, out int spara, out int spos, out int elist, out int epara, out int epos);

        [DispId(30107)]
        bool SetPrivateInfoPassword([In, MarshalAs(UnmanagedType.BStr)] string Password);

        /// <summary>
        /// PrivateString is Optional; leaving it out in C# passes Type.Missing, which COM interop
        /// sends as a missing-parameter VARIANT.
        /// </summary>
        [DispId(30109)]
        int FindPrivateInfo(int PrivateType, [In, Optional, MarshalAs(UnmanagedType.Struct)] object PrivateString);

        /// <summary>
        /// PrivatePatternType is Optional in the same way as FindPrivateInfo's PrivateString.
        /// </summary>
        [DispId(30110)]
        bool ProtectPrivateInfo([In, MarshalAs(UnmanagedType.BStr)] string PotectingChar, [In, Optional, MarshalAs(UnmanagedType.Struct)] object PrivatePatternType);
    }


#pragma warning restore 1591
}
