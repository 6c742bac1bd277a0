/*
 * Extension methods on HwpObjectLib.IHwpObject drive a Hangul word-processor control. They insert
 * text at the cursor or at named fields, apply styles and character shapes, append files, convert
 * millimetres to HWPUNIT, resize tables, delete controls by ID, and find and mask personal
 * information. The action-based methods share one sequence: CreateAction, CreateSet or
 * CreateItemSet, usually GetDefault, then SetItem and Execute. Many report exceptions through
 * clsMCommon.WMsg, while others swallow exceptions or let them propagate. TextPosition carries
 * start and end list/para/pos triples between the insert, find, select and position methods. The
 * privacy methods choose code paths from version flags in HwpDefinitions and add each marked item
 * to the shared static HwpDefinitions.PrivateInfoCount.
 */
using System;
using velvetixPOP;
using HwpObjectLib;

namespace melriTra
{
//=== 한글 extension 메소드 ===========================
    public static class HwpExtensions
    {
        //=== 커서 위치에 텍스트 삽입 ===
        public static TextPosition InsertText(this HwpObjectLib.IHwpObject axHwpCtrl1, string strText)
        {
            // Starts as an all-zero position, which is also what the caller gets back if the
            // insertion throws before either GetPos call fills it.
            TextPosition SelPosition = new TextPosition();
            try
            {
                // The start half is read before inserting and the end half after, so the returned
                // struct spans exactly the text that was just typed. That span is what the styled
                // overload selects.
                HwpExtensions.GetPos(axHwpCtrl1, ref SelPosition,true);

                //==전용 프로시저==================================
                var DHAction = (HwpObjectLib.IDHwpAction)axHwpCtrl1.CreateAction("InsertText");
                var DHParams = (HwpObjectLib.IDHwpParameterSet)DHAction.CreateSet();
                DHParams.SetItem("Text", strText);
                DHAction.Execute(DHParams);
                //================================================

                HwpExtensions.GetPos(axHwpCtrl1, ref SelPosition,false);
                // clsMCommon.DoEvents is called after the insertion and before returning the span,
                // so a caller that selects the span right away runs after this point.
                clsMCommon.DoEvents();
            }
            catch (Exception ex)
            {
                // Errors are reported rather than thrown, so a caller cannot tell a failed
                // insertion from one at position zero except through the WMsg report.
                clsMCommon.WMsg(ex);
            }
            return SelPosition;
        }

        //=== 커서 위치에 텍스트 삽입 후 스타일 적용 ===
        public static TextPosition InsertText(this HwpObjectLib.IHwpObject axHwpCtrl1, string strText,int styleIndex)
        {
            TextPosition SelPosition = new TextPosition();
            try
            {
                // Inserts through the plain overload to get the start/end span of the new text.
                // That span is the only link between the insertion and the styling below.
                SelPosition=axHwpCtrl1.InsertText(strText);
                // SelectTextM uses only the paragraph and position fields, so the span must lie in
                // one list for the selection to match the inserted text.
                axHwpCtrl1.SelectTextM(SelPosition);

                // StyleEx applies to the selected string, which is why the selection must be made
                // first.
                axHwpCtrl1.StyleEx(styleIndex);

                // Cancel runs after styling, so the styled text does not stay selected when the
                // caller resumes.
                axHwpCtrl1.Run("Cancel");
                clsMCommon.DoEvents();
            }
            catch (Exception ex)
            {
                clsMCommon.WMsg(ex);
            }
            return SelPosition;
        }

        /// <summary>
        /// Applies style number styleIdx to the current selection through the StyleEx action. The
        /// caller must select text first, because ApplyTo is fixed to SELECTED_STRING_1 (value 1).
        /// </summary>
        public static void StyleEx(this IHwpObject axHwpCtrl1,int styleIdx)
        {
            try
            {
                var DHAction = (HwpObjectLib.IDHwpAction)axHwpCtrl1.CreateAction("StyleEx");
                var DHParams = (HwpObjectLib.IDHwpParameterSet)DHAction.CreateSet();
                // Defaults are loaded into the outer set before the Style item set is created.
                // Execute then receives only the item set, with the two values written below.
                DHAction.GetDefault(DHParams); 
                var ItemStyle = (HwpObjectLib.IDHwpParameterSet)DHParams.CreateItemSet("Style", "Style");

                ItemStyle.SetItem("ApplyTo", (int)ApplyTo_RANGE.SELECTED_STRING_1);
                ItemStyle.SetItem("Apply", styleIdx);  //"바탕글:1"

                DHAction.Execute(ItemStyle);
            }
            catch (Exception ex)
            {
                // This method and a few others report the exception text plus TargetSite, while
                // most report through the single-argument WMsg overload.
                clsMCommon.WMsg(ex.ToString(), ex.TargetSite.ToString());
            }
        }

        //=== 커서 위치 리턴 ===
        public static bool GetPos(this HwpObjectLib.IHwpObject axHwpCtrl1,ref TextPosition pos ,bool start)
        {
            // pos is passed by ref, so only the half chosen by start is overwritten. The other
            // half keeps whatever the caller stored earlier, which lets InsertText fill start and
            // end in two separate calls.
            try
            {
                
                if (start)
                {
                    axHwpCtrl1.GetPos(out pos.slist, out pos.spara, out pos.spos);
                }
                else
                {
                    axHwpCtrl1.GetPos(out pos.elist, out pos.epara, out pos.epos);
                }
                return true;
            }
            catch (Exception ex)
            {
                clsMCommon.WMsg(ex.ToString() ,ex.TargetSite.ToString());
                // false means neither field triple was updated by this call, and the error has
                // already been reported.
                return false;
            }
        }

        //=== 지정된 필드 위치에 셀 삽입 ===
        // 표 1x1 Table인 경우
        public static void InsertCellText(this HwpObjectLib.IHwpObject axHwpCtrl1,string CellName , string CellText)
        {
            // Nothing is inserted when the field cannot be reached. MoveToCellField also turns an
            // exception into false, so this method never reports a failure.
            if(MoveToCellField(axHwpCtrl1, CellName))  //Field에 이동하면,
            {
                // DoEvents runs between the move and the insertion, so the insertion happens after
                // that call returns.
                clsMCommon.DoEvents();
                axHwpCtrl1.InsertText(CellText);   //insert Text
            }
        }
        public static bool MoveToCellField(this HwpObjectLib.IHwpObject axHwpCtrl1, string SField)
        {
            try
            {
                // All three flags are true here, and MoveToFieldExM exposes them as bInText,
                // BStart and BSelect.
                return axHwpCtrl1.MoveToField(SField, true, true, true);
            }
            catch
            {
                // Any exception from the control counts as "field not found", and the caller skips
                // the insertion.
                return false;
            }
        }
        public static TextPosition InsertFieldText(this HwpObjectLib.IHwpObject axHwpCtrl1, string FieldName, string FieldText)
        {
            // When the field is missing or the call throws, the all-zero default comes back. It
            // cannot be told apart from a real position at list 0, paragraph 0, offset 0.
            TextPosition pos = new TextPosition();
            try
            {
                // MoveToField is called here directly rather than through MoveToCellField, so an
                // exception lands in the catch below and is reported.
                if (axHwpCtrl1.MoveToField(FieldName, true, true, true))
                {
                    pos = axHwpCtrl1.InsertText(FieldText);
                }
            }
            catch (Exception ex)
            {
                clsMCommon.WMsg(ex.ToString(), ex.TargetSite.ToString());
            }

            return pos;
            
        }

        //=== 첫 페이지로 이동 ===
        // Parameters: MoveID = 2
        public static void MoveFirstPage(this HwpObjectLib.IHwpObject axHwpCtrl1)
        {
            // The empty second and third arguments mean no list/para/pos target is passed with
            // this move.
            axHwpCtrl1.MovePos("2", "", "");
        }

        //=== 마지막 페이지로 이동 ===
        // Parameters: MoveID = 3
        public static void  MoveLastPage(this HwpObjectLib.IHwpObject axHwpCtrl1)
        {
            axHwpCtrl1.MovePos("3", "", "");
        }

        //=== 한글 개인정보보호 ===
        public static void PrivateInfoHwp(this HwpObjectLib.IHwpObject axHwpCtrl1, string Password = "PRIVATE_INFO_PASSWORD")
        {
            // Every branch starts from the first page, and the 2018/2020 path moves there again
            // inside its own loop.
            axHwpCtrl1.MoveFirstPage();
            // The version is taken from the HwpVersion flags here, whereas SetPrivateInfoPasswordM
            // tests the hwpCurVersion4auto string instead.
            if (HwpDefinitions.HwpVersion.V2018 || HwpDefinitions.HwpVersion.V2020)
            {
                axHwpCtrl1.Find_MarkPrivateInfo4Hwp2018_2020(Password);
            }
            else if (HwpDefinitions.HwpVersion.V2014)
            {
                // The V2014 branch and the fallback branch both use the method-call search below,
                // so only 2018 and 2020 take the action-based path.
                axHwpCtrl1.Find_MarkPrivateInfo4Hwp2014(Password);
            }
            else
            {
                axHwpCtrl1.Find_MarkPrivateInfo4Hwp2014(Password);
            }

        }

        /// <summary>
        /// Repeats the FindPrivateInfo action from the first page until a search fails, marking
        /// each hit that comes back as a block selection.
        /// </summary>
        internal static void Find_MarkPrivateInfo4Hwp2018_2020(this HwpObjectLib.IHwpObject axHwpCtrl1, string Password = "PRIVATE_INFO_PASSWORD")
        {
            try
            {
                axHwpCtrl1.MoveFirstPage();

                while (true)
                {
                    // FindPrivateInfoM also returns false when it throws, so an error inside the
                    // search ends this loop instead of repeating it.
                    bool success = axHwpCtrl1.FindPrivateInfoM(Password);
                    if (!success)
                    {
                        // The loop has no other exit. It relies on the search eventually reporting
                        // no more matches.
                        break;
                    }
                    // 블럭지정으로 찾아졌다면
                    if (axHwpCtrl1.SelectionMode == 1)
                    {
                        // Only block selections are marked and counted. A hit that leaves no block
                        // is skipped, and the search runs again from the new caret position.
                        axHwpCtrl1.MarkPrivateInfoM(Password);
                        // PrivateInfoCount is shared static state, so it keeps growing across
                        // documents unless some other code resets it.
                        HwpDefinitions.PrivateInfoCount += 1;
                    }
                    clsMCommon.DoEvents();
                }
            }
            catch (Exception ex)
            {
                clsMCommon.WMsg(ex);
            }
        }

        /// <summary>
        /// Uses the control's FindPrivateInfo method instead of actions, and protects each hit with
        /// "*".
        /// </summary>
        internal static void Find_MarkPrivateInfo4Hwp2014(this HwpObjectLib.IHwpObject axHwpCtrl1, string Password = "PRIVATE_INFO_PASSWORD")
        {
            try
            {
                while (true)
                {
                    // 127 is 1+2+4+8+16+32+64, the sum of the seven single-bit results handled
                    // below.
                    Int32 findpos = axHwpCtrl1.FindPrivateInfo(127, Type.Missing);

                    // 0 and -1 are the only exit values. Any other result outside the seven
                    // handled values is neither protected nor counted, and the search is simply
                    // called again.
                    if (findpos == 0 || findpos == -1)
                    {
                        break;
                    }

                    // Each of the seven values protects with "*". Only 8 passes 4 as the second
                    // argument, and all the others pass 1.
                    if (findpos == 1) axHwpCtrl1.ProtectPrivateInfo("*", 1);
                    else if (findpos == 2) axHwpCtrl1.ProtectPrivateInfo("*", 1);
                    else if (findpos == 4) axHwpCtrl1.ProtectPrivateInfo("*", 1);
                    else if (findpos == 8) axHwpCtrl1.ProtectPrivateInfo("*", 4);
                    else if (findpos == 16) axHwpCtrl1.ProtectPrivateInfo("*", 1);
                    else if (findpos == 32) axHwpCtrl1.ProtectPrivateInfo("*", 1);
                    else if (findpos == 64) axHwpCtrl1.ProtectPrivateInfo("*", 1);

                    // The counter is raised for exactly the same seven values that triggered
                    // protection above.
                    switch(findpos)
                    {
                        case 1:
                        case 2:
                        case 4:
                        case 8:
                        case 16:
                        case 32:
                        case 64:
                            {
                                // Adds to the same shared PrivateInfoCount as the 2018/2020 path,
                                // so totals from both paths mix.
                                HwpDefinitions.PrivateInfoCount += 1;
                            }
                            break;
                    }
                }

            }
            catch (Exception ex)
            {
                clsMCommon.WMsg(ex);
            }
        }

        //=== 한글 지정문자 개인정보보호 적용 ===
        public static void PrivateStrings(this HwpObjectLib.IHwpObject axHwpCtrl1, string FindStrings)
        {
            try
            {
                // An empty string returns immediately. A null string would fail at Trim and be
                // reported through WMsg.
                if (FindStrings == string.Empty) return;
                axHwpCtrl1.MoveFirstPage();
                // Only the whole string is trimmed, not each entry. For example, " abc; def;"
                // splits into "abc", " def" and an empty last entry, each of which is searched as
                // it stands.
                string[] sFindStrings = FindStrings.Trim().Split(';');

                // All three branches run the same PrivateString loop with its default password, so
                // the version test has no effect on the outcome.
                if (HwpDefinitions.HwpVersion.V2018 || HwpDefinitions.HwpVersion.V2020)
                {
                    foreach(var findstring in sFindStrings)
                    {
                        // PrivateString goes back to the first page itself, so each entry is
                        // searched through the whole document independently of the previous one.
                        axHwpCtrl1.PrivateString(findstring);
                    }
                }
                else if(HwpDefinitions.HwpVersion.V2014)
                {
                    foreach (var findstring in sFindStrings)
                    {
                        axHwpCtrl1.PrivateString(findstring);
                    }
                }
                else
                {
                    foreach (var findstring in sFindStrings)
                    {
                        axHwpCtrl1.PrivateString(findstring);
                    }
                }
                
                
            }            
            catch (Exception ex)
            {
                clsMCommon.WMsg(ex);
            }

        }

        //=== 지정문자를 찾아 개인정보보호 적용 ===
        public static void PrivateString(this HwpObjectLib.IHwpObject axHwpCtrl1, string FindStr, string Password = "PRIVATE_INFO_PASSWORD")
        {
            // Searches forward from the first page for FindStr and marks each block-selected hit
            // with the given password, one hit per loop pass.
            try
            {
                axHwpCtrl1.MoveFirstPage();

                while (true)
                {
                    // Reset to false on each pass. If FindStringPos throws, bResult stays false
                    // and the loop ends after the error is reported.
                    bool bResult = false;
                    // Direction 0 is passed, and the returned TextPosition is not kept. Only the
                    // found flag and the control's selection state are used.
                    axHwpCtrl1.FindStringPos(FindStr, 0, ref bResult);
                    if (!bResult)
                    {
                        break;
                    }
                    // 블럭지정으로 찾아졌다면
                    if (axHwpCtrl1.SelectionMode == 1)
                    {
                        // Marks the current selection. This relies on RepeatFind having left the
                        // hit selected, which is what the SelectionMode check confirms.
                        axHwpCtrl1.MarkPrivateInfoM(Password);
                        HwpDefinitions.PrivateInfoCount += 1;
                    }
                    clsMCommon.DoEvents();
                }
            }
            catch (Exception ex)
            {
                clsMCommon.WMsg(ex);
            }
        }

        /// <summary>
        /// Hwp보안항목별 보안(도구->보안->개인정보보호체크 강제)
        /// </summary>
        /// <param name="axHwpCtrl1"></param>
        /// <returns></returns>
        public static bool SetPrivateInfoPasswordM(this HwpObjectLib.IHwpObject axHwpCtrl1)
        {
            // ret is filled by the set-password calls, but the method's result is bProtected,
            // which is read back from the control afterwards.
            bool ret = false;
            bool bProtected = false;
            try
            {
                // When the document is already protected, the result of the version-specific call
                // is returned directly, and the protection state is not checked again.
                if (axHwpCtrl1.IsPrivateInfoProtected)
                {
                    if (HwpDefinitions.hwpCurVersion4auto.StartsWith("2018") || HwpDefinitions.hwpCurVersion4auto.StartsWith("2020"))
                    {
                        return axHwpCtrl1.SetPrivateInfoPasswordM("PRIVATE_INFO_PASSWORD");
                    }
                    else if (HwpDefinitions.hwpCurVersion4auto.StartsWith("2014"))
                    {
                        // For 2014 and for unknown versions, the existing password is "changed"
                        // with the same key passed as both old and new value.
                        return axHwpCtrl1.PrivateInfoChangePasswordM("PRIVATE_INFO_PASSWORD_KEY",
                            "PRIVATE_INFO_PASSWORD_KEY");
                    }
                    else
                    {
                        return axHwpCtrl1.PrivateInfoChangePasswordM("PRIVATE_INFO_PASSWORD_KEY",
                            "PRIVATE_INFO_PASSWORD_KEY");

                    }
                }

                // Version selection here uses the string prefix of hwpCurVersion4auto. For
                // example, a value starting "2020" takes the action-based path.
                if (HwpDefinitions.hwpCurVersion4auto.StartsWith("2018") || HwpDefinitions.hwpCurVersion4auto.StartsWith("2020"))
                {
                    ret = axHwpCtrl1.SetPrivateInfoPasswordM("PRIVATE_INFO_PASSWORD");
                    if (axHwpCtrl1.IsPrivateInfoProtected) bProtected = true;
                }
                else if (HwpDefinitions.hwpCurVersion4auto.StartsWith("2014"))
                {
                    // Non-2018/2020 versions use the control's SetPrivateInfoPassword method
                    // instead of the PrivateInfoSetPassword action.
                    ret = axHwpCtrl1.SetPrivateInfoPassword("PRIVATE_INFO_PASSWORD");
                    if (axHwpCtrl1.IsPrivateInfoProtected) bProtected = true;
                }
                else
                {
                    ret = axHwpCtrl1.SetPrivateInfoPassword("PRIVATE_INFO_PASSWORD");
                    if (axHwpCtrl1.IsPrivateInfoProtected) bProtected = true;
                }
            }
            catch (Exception ex)
            {
                clsMCommon.WMsg(ex);
            }
            
            // true only when IsPrivateInfoProtected reads true after setting the password. An
            // exception on this path yields false.
            return bProtected;
        }
        /// <summary>
        /// Private overload that the public SetPrivateInfoPasswordM calls with a fixed password. It
        /// runs the PrivateInfoSetPassword action with password protection switched on.
        /// </summary>
        private static bool SetPrivateInfoPasswordM(this HwpObjectLib.IHwpObject axHwpCtrl1 ,string Password)
        {
            bool ret = false;
            try
            {
                // Sets the message-box mode before executing, so the dialog this action may raise
                // does not stop automation. The existing comment says the flow must continue after
                // a new window appears.
                axHwpCtrl1.SetMessageBoxMode((int)MS.MessageBoxMode.AllModal);      //새창이 뜨는담에 진행이 되야 함
                var DHAction = (HwpObjectLib.IDHwpAction)axHwpCtrl1.CreateAction("PrivateInfoSetPassword");
                var DHParams = (HwpObjectLib.IDHwpParameterSet)DHAction.CreateSet();
                var DHItemSet = (HwpObjectLib.IDHwpParameterSet)DHParams.CreateItemSet("PrivateInfoSecurity", "PrivateInfoSecurity");
                // Defaults are loaded into the item set, and the item set is what Execute
                // receives.
                DHAction.GetDefault(DHItemSet);
                DHItemSet.SetItem("Password", Password);
                DHItemSet.SetItem("PasswordOnOff", (int)PasswordOnOff.ON);
                // Returns Execute's result. An exception leaves ret false.
                ret = DHAction.Execute(DHItemSet);
            }
            catch (Exception ex)
            {
                clsMCommon.WMsg(ex);
            }

            return ret;   
        }

        /// <summary>
        /// Runs PrivateInfoChangePassword with Password as the current value and NewPassword as the
        /// replacement. Returns Execute's result, or false on an exception.
        /// </summary>
        private static bool PrivateInfoChangePasswordM(this HwpObjectLib.IHwpObject axHwpCtrl1, string Password,string NewPassword)
        {
            bool ret = false;
            try
            {
                axHwpCtrl1.SetMessageBoxMode((int)MS.MessageBoxMode.AllModal);      //새창이 뜨는담에 진행이 되야 함
                var DHAction = (HwpObjectLib.IDHwpAction)axHwpCtrl1.CreateAction("PrivateInfoChangePassword");
                var DHParams = (HwpObjectLib.IDHwpParameterSet)DHAction.CreateSet();
                var DHItemSet = (HwpObjectLib.IDHwpParameterSet)DHParams.CreateItemSet("PrivateInfoSecurity", "PrivateInfoSecurity");
                DHAction.GetDefault(DHItemSet);
                DHItemSet.SetItem("Password", Password);
                DHItemSet.SetItem("ChangePassword", NewPassword);
                ret = DHAction.Execute(DHItemSet);
            }
            catch (Exception ex)
            {
                clsMCommon.WMsg(ex);
            }

            return ret;
        }

        /// <summary>
        /// Runs the FindPrivateInfo action once with a fixed category set. The next match becomes
        /// the selection, which is why the loop above checks SelectionMode afterwards.
        /// </summary>
        private static bool FindPrivateInfoM(this HwpObjectLib.IHwpObject axHwpCtrl1, string Password)
        {
            bool ret = false;
            try
            {
                var DHAction = (HwpObjectLib.IDHwpAction)axHwpCtrl1.CreateAction("FindPrivateInfo");
                var DHParams = (HwpObjectLib.IDHwpParameterSet)DHAction.CreateSet();
                var DHItemSet = (HwpObjectLib.IDHwpParameterSet)DHParams.CreateItemSet("PrivateInfoSecurity", "PrivateInfoSecurity");
                DHAction.GetDefault(DHItemSet);
                // Categories set to 1 are searched and those set to 0 are not. Here every category
                // except detailed address and birth date is enabled.
                DHItemSet.SetItem("Resident", 1);       //주민번호
                DHItemSet.SetItem("Telephone", 1);      //전화번호
                DHItemSet.SetItem("Email", 1);          //이메일
                DHItemSet.SetItem("Account", 1);        //계좌번호
                DHItemSet.SetItem("Credit", 1);         //신용카드번호
                DHItemSet.SetItem("Address", 0);        //상세주소
                DHItemSet.SetItem("Birthday", 0);       //생년월일
                DHItemSet.SetItem("IPAddress", 1);      //IP주소
                DHItemSet.SetItem("ForeignerNo", 1);    //외국인 등록번호
                DHItemSet.SetItem("Password", Password);
                DHItemSet.SetItem("MarkCharType", 2);
                
                // DoEvents runs after the parameters are filled and immediately before Execute.
                clsMCommon.DoEvents();

                ret = DHAction.Execute(DHItemSet);
            }
            catch (Exception ex)
            {
                clsMCommon.WMsg(ex);
            }

            // false means either no further match or an exception. The caller's loop treats both
            // as the end of the search.
            return ret;
        }

        /// <summary>
        /// Marks the current selection as private information under the given password by running
        /// the MarkPrivateInfo action.
        /// </summary>
        private static bool MarkPrivateInfoM(this HwpObjectLib.IHwpObject axHwpCtrl1, string Password)
        {
            bool ret = false;
            try
            {
                var DHAction = (HwpObjectLib.IDHwpAction)axHwpCtrl1.CreateAction("MarkPrivateInfo");
                var DHParams = (HwpObjectLib.IDHwpParameterSet)DHAction.CreateSet();
                // Unlike the other privacy helpers, defaults are loaded into the outer set before
                // the item set is created, and Execute receives the item set.
                DHAction.GetDefault(DHParams);
                var DHItemSet = (HwpObjectLib.IDHwpParameterSet)DHParams.CreateItemSet("PrivateInfoSecurity", "PrivateInfoSecurity");
                DHItemSet.SetItem("Password", Password);
                DHItemSet.SetItem("MarkCharType", 0);
                // MarkType is passed a char value, while the other items here pass ints or
                // strings.
                DHItemSet.SetItem("MarkType", 'c');
                ret = DHAction.Execute(DHItemSet);
            }
            catch (Exception ex)
            {
                clsMCommon.WMsg(ex);
            }

            return ret;
        }

        /// <summary>
        /// Runs RepeatFind once for FindString from the caret in the given Direction. It reports
        /// success through bResult and returns the selection range afterwards.
        /// </summary>
        public static TextPosition FindStringPos(this HwpObjectLib.IHwpObject axHwpCtrl1, 
            string FindString, int Direction, ref bool bResult)
        {
            TextPosition pos = new TextPosition();
            try
            {
                axHwpCtrl1.SetMessageBoxMode((int)MS.MessageBoxMode.AllModal);      //새창이 뜨는담에 진행이 되야 함
                //=== 전용 프로시저 설정 =========================
                var DHAction = (HwpObjectLib.IDHwpAction)axHwpCtrl1.CreateAction("RepeatFind");
                var DHParams = (HwpObjectLib.IDHwpParameterSet)DHAction.CreateSet();
                DHAction.GetDefault(DHParams);
                DHParams.SetItem("FindString", FindString);
                DHParams.SetItem("IgnoreFindString", (int)IgnoreFindString.NO);
                // IgnoreMessage YES asks the action to suppress its own messages, so a loop that
                // searches until failure does not stop on a "not found" prompt.
                DHParams.SetItem("IgnoreMessage", (int)IgnoreMessage.YES);
                DHParams.SetItem("Direction", Direction);
                DHParams.SetItem("FindType", (int)FindType.Normal);
                //===============================================
                bResult = DHAction.Execute(DHParams);
                // The position comes from the current selection, so after a failed search it
                // describes whatever was selected before, not a match.
                pos = axHwpCtrl1.GetSelectedPos();
            }
            catch (Exception ex)
            {
                clsMCommon.WMsg(ex);
            }

            return pos;
        }
        /// <summary>
        /// Fills all six fields from the control's current block selection. Without a block, the
        /// values are whatever the control reports for its caret.
        /// </summary>
        public static TextPosition GetSelectedPos(this HwpObjectLib.IHwpObject axHwpCtrl1)
        {
            TextPosition pos = new TextPosition();
            axHwpCtrl1.GetSelectedPos(out pos.slist, out pos.spara, out pos.spos, out pos.elist, out pos.epara, out pos.epos);         //블럭지정 영역 셋팅
            return pos;
        }
        /// <summary>
        /// Moves the caret to either the start or the end triple of pos, as BStart chooses. The
        /// other half of the struct is not used.
        /// </summary>
        public static void SetPos(this HwpObjectLib.IHwpObject axHwpCtrl1, TextPosition pos,bool BStart)
        {
            if(BStart)
            {
                axHwpCtrl1.SetPos(pos.slist, pos.spara, pos.spos);
            }
            else
            {
                axHwpCtrl1.SetPos(pos.elist, pos.epara, pos.epos);
            }

        }

        /// <summary>
        /// Selects by paragraph and position only, and slist/elist are not passed. A range that
        /// crosses lists cannot be expressed this way.
        /// </summary>
        public static void SelectTextM(this HwpObjectLib.IHwpObject axHwpCtrl1, TextPosition pos)
        {
            axHwpCtrl1.SelectText(pos.spara,pos.spos,pos.epara,pos.epos);
            // DoEvents runs after the selection and before returning, so callers act on the
            // selection after this call.
            clsMCommon.DoEvents();
        }

        /// <summary>
        /// 줄바꿈
        /// </summary>
        /// <param name="axHwpCtrl1"></param>
        public static void BreakLine(this HwpObjectLib.IHwpObject axHwpCtrl1)
        {
            // Inserts a carriage return through the span-returning InsertText overload and
            // discards the span.
            axHwpCtrl1.InsertText("\r");
        }

        /// <summary>
        /// Hwp파일 불러오기
        /// </summary>
        /// <param name="pcFileName"></param>
        /// <returns></returns>
        public static bool AppendHwp(this HwpObjectLib.IHwpObject axHwpCtrl1,string pcFileName)
        {
            // false is returned for a wrong extension, for an exception such as an invalid path in
            // FileInfo, and when Execute fails.
            bool ret = false;
            try
            {
                // FileInfo only parses the name here. A missing file is not detected until
                // InsertFile runs.
                System.IO.FileInfo fileinfo = new System.IO.FileInfo(pcFileName);

                // The comparison is case-insensitive because of ToLower, so "a.HWPX" is accepted
                // while "a.doc" returns false without touching the document.
                if (fileinfo.Extension.ToLower() != ".hwp" && fileinfo.Extension.ToLower() != ".hwpx") return false;   //확장자가 hwp가 아닌경우
                
                // The file is inserted at the end of the document, which is why the caret is moved
                // to the last page first.
                axHwpCtrl1.MoveLastPage();
                if (HwpDefinitions.HwpVersion.V2022)
                {
                    // Only when the V2022 flag is set is a page break added, and the caret is
                    // moved to the last page again so the insertion follows the new break.
                    axHwpCtrl1.Run("BreakPage");    //쪽나누기

                    axHwpCtrl1.MoveLastPage();
                }
                var DHAction = (HwpObjectLib.IDHwpAction)axHwpCtrl1.CreateAction("InsertFile");
                var DHParams = (HwpObjectLib.IDHwpParameterSet)DHAction.CreateSet();
                DHParams.SetItem("FileName", pcFileName);
                                      
                // The four Keep flags preserve the inserted file's character shapes, paragraph
                // shapes, section information and styles instead of taking those of the target
                // document.
                DHParams.SetItem("KeepCharshape", 1);  //원본파일의 글자모양 유지
                DHParams.SetItem("KeepParashape", 1); //원본파일의 문단모양 유지
                DHParams.SetItem("KeepSection", 1);   //원본파일의 구역정보 유지
                DHParams.SetItem("KeepStyle", 1);     //원본파일의 스타일 유지
                DHParams.SetItem("FileFormat", "HWP");
                DHParams.SetItem("FileArg", "");

                ret = DHAction.Execute(DHParams);

            }
            catch (Exception ex)
            {
                clsMCommon.WMsg(ex);
            }

            return ret;
        }

        /// <summary>
        /// Converts whole millimetres to HWPUNIT at 283.465 per mm, rounded to the nearest unit.
        /// For example, 10 mm gives 2834.65, which becomes 2835. Convert.ToInt32 throws for inputs
        /// above roughly 7.57 million mm.
        /// </summary>
        internal static Int32 mmToIntHWPUNIT(int mm)
        {
            Double HWPUNIT = mm * 283.465;
            return Convert.ToInt32(HWPUNIT);
        }
        internal static Int32 HWPUNITtoMM(int HWPUNIT)
        {
            // int divided by double gives a double, so this rounds to the nearest mm rather than
            // truncating. For example, 59528 / 283.465 is about 210.001, which becomes 210.
            Double mm = HWPUNIT / 283.465;
            return Convert.ToInt32(mm);
        }
        /// <summary>
        /// Same conversion as mmToIntHWPUNIT but returned as long. getPageWidth and tableResizeLeft
        /// cast it back to int before use.
        /// </summary>
        internal static long mmToHWPUNIT(int mm)
        {
            Double HWPUNIT = mm * 283.465;
            return Convert.ToInt64(HWPUNIT);
        }

        /// <summary>
        /// 지정된 영역의 텍스트를 리턴
        /// </summary>
        /// <param name="axHwpCtrl1"></param>
        /// <returns></returns>
        public static string GetSelectedText(this HwpObjectLib.IHwpObject axHwpCtrl1, TextPosition pos
         ,ref int nGetTextReturnValue
            )
        {
            // The range is selected as well as scanned, so the selection stays on pos after the
            // method returns.
            SelectTextM(axHwpCtrl1, pos);

            string sSelected = string.Empty;
            string sText;
            // InitScan is limited to the paragraph/position range of pos. ReleaseScan below must
            // run before another scan starts.
            axHwpCtrl1.InitScan(String.Empty, 255,
                pos.spara, pos.spos, pos.epara, pos.epos);
            // GetText gives the range piece by piece: 2 to 5 while text follows, 1 at the end of
            // the list, 0 or 101/102 when there is nothing to read. Its last raw return value
            // reaches the caller through nGetTextReturnValue.
            do
            {
                nGetTextReturnValue = axHwpCtrl1.GetText(out sText);
                // The text from the last call, including the one that ends the loop, is appended
                // as well.
                sSelected += sText;
            } while (nGetTextReturnValue >= 2 && nGetTextReturnValue <= 5);
            // There is no try block, so an exception from GetText propagates and ReleaseScan is
            // not reached.
            axHwpCtrl1.ReleaseScan();
            return sSelected;
        }

        /// <summary>
        /// Colours the range in pos with TextColor by running CharShape on the selection, then
        /// drops the selection. Exceptions propagate to the caller.
        /// </summary>
        public static void SelectedTextColor(this HwpObjectLib.IHwpObject axHwpCtrl1,
              int TextColor
            , TextPosition pos)
        {
            axHwpCtrl1.SelectText(pos.spara, pos.spos, pos.epara, pos.epos);

            var DHAction = (HwpObjectLib.IDHwpAction)axHwpCtrl1.CreateAction("CharShape");
            var DHParams = (HwpObjectLib.IDHwpParameterSet)DHAction.CreateSet();
            DHParams.SetItem("ApplyTo", (int)ApplyTo_RANGE.SELECTED_STRING_1);

            DHAction.GetDefault(DHParams);
            // TextColor is passed through unchanged as an int. The TEXTCOLOR enum lists some
            // values that can be used.
            DHParams.SetItem("TextColor", TextColor);

            DHAction.Execute(DHParams);
            // Cancel clears the selection made at the start, so the colouring leaves no block
            // selected.
            axHwpCtrl1.Run("Cancel");
        }

        /// <summary>
        /// 선택된 영역에 취소선 적용
        /// </summary>
        /// <param name="axHwpCtrl1"></param>
        /// <param name="StrikeOut"></param>
        public static void  CharShapeStrikeOut(this HwpObjectLib.IHwpObject axHwpCtrl1,bool StrikeOut)
        {
            // Acts on whatever is selected when called. The caller must make the selection first,
            // because this method does not select anything.
            var DHAction = (HwpObjectLib.IDHwpAction)axHwpCtrl1.CreateAction("CharShape");
            var DHParams = (HwpObjectLib.IDHwpParameterSet)DHAction.CreateSet();
            DHParams.SetItem("ApplyTo", (int)ApplyTo_RANGE.SELECTED_STRING_1);
            DHAction.GetDefault(DHParams);

            if (StrikeOut)
            {
                // Turning strike-out on sets type 2, shape 7 and a red colour together. Turning it
                // off only sets the type to 0 and leaves shape and colour at their defaults.
                DHParams.SetItem("StrikeOutType", 2);
                DHParams.SetItem("StrikeOutShape", 7);
                DHParams.SetItem("StrikeOutColor", (int)TEXTCOLOR.RED);             //빨간색
            }
            else
                DHParams.SetItem("StrikeOutType", 0);           //취소선 없음

            DHAction.Execute(DHParams);
        }

        /// <summary>
        /// 선택된영역 밑줄
        /// </summary>
        /// <param name="axHwpCtrl1"></param>
        /// <param name="UnderLine"></param>
        public static void CharShapeUnderLine(this HwpObjectLib.IHwpObject axHwpCtrl1, bool UnderLine=true)
        {
            // Like CharShapeStrikeOut, this acts on the current selection, and exceptions
            // propagate to the caller.
            var DHAction = (HwpObjectLib.IDHwpAction)axHwpCtrl1.CreateAction("CharShape");
            var DHParams = (HwpObjectLib.IDHwpParameterSet)DHAction.CreateSet();
            DHParams.SetItem("ApplyTo", (int)ApplyTo_RANGE.SELECTED_STRING_1);
            DHAction.GetDefault(DHParams);

            // In UNDERLINESHAPE, NONE is 1, not 0.
            if (UnderLine)
                DHParams.SetItem("UnderlineType",(int)UNDERLINETYPE.BOTTOM);
            else
                DHParams.SetItem("UnderlineType",(int)UNDERLINETYPE.NONE);
            // Type and shape are set as a pair, both BOTTOM/SOLID or both NONE, so that switching
            // off writes the "none" value of each enum.
            if (UnderLine)
                DHParams.SetItem("UnderlineShape",(int)UNDERLINESHAPE.SOLID);
            else
                DHParams.SetItem("UnderlineShape",(int)UNDERLINESHAPE.NONE);

            DHAction.Execute(DHParams);
        }


        /// <summary>
        /// 용지/여백설정의 "가능한 용지너비(여백제외)"
        /// </summary>
        /// <param name="nChaZero">true이면 여유폭을 빼지 않음</param>
        /// <returns></returns>
        public static int getPageWidth(this HwpObjectLib.IHwpObject axHwpCtrl1, bool nChaZero = true)
        {
            // Stays 0 if reading the page setup or the arithmetic throws, in which case the method
            // returns 0 HWPUNIT.
            int nw = 0;
            try
            {
                int paperWidth, paperHeight, landscape, topM, botM, leftM, rightM,
                         headerLen, footerLen, gutterLen;
                //----------------------
                // 용지 및 root info를 읽는다.
                //----------------------

                axHwpCtrl1.getPaperInfo(out paperWidth, out paperHeight,
                            out landscape, out topM, out botM,
                            out leftM, out rightM,
                            out headerLen, out footerLen, out gutterLen);

                // Extra width to subtract in mm: 12 normally, 20 when the paper is wider than 220
                // mm, and 0 whenever nChaZero is true, which is the default.
                int nChaLen = 12;
                if (HWPUNITtoMM(paperWidth) > 220) nChaLen = 20;
                if (nChaZero) nChaLen = 0;
                // Worked example: paperWidth 59528 with left and right margins of 8504 gives
                // 42520. With nChaZero false and 12 mm (3402 units) subtracted, that is 39118, or
                // 138 mm after conversion.
                int wdh = HWPUNITtoMM(paperWidth - rightM - leftM - (int)mmToHWPUNIT(nChaLen));
                // The height figure subtracts the same left and right margins and extra width as
                // the width figure. It is used only when landscape is nonzero.
                int hth = HWPUNITtoMM(paperHeight - rightM - leftM - (int)mmToHWPUNIT(nChaLen));
                if (landscape == 0)
                    nw = wdh;
                else
                    nw = hth;
            }
            catch (Exception)
            {
            }

            // Converting back from whole mm rounds the result to a millimetre grid. For example,
            // 138 mm becomes 39118 HWPUNIT.
            return mmToIntHWPUNIT(nw);
        }

        /// <summary>
        /// 페이지 설정 정보를 얻어내는 함수
        /// </summary>
        /// <param name="axHwpCtrl1">HWP Object</param>
        /// <param name="paperWidth">종이 폭</param>
        /// <param name="paperHeight">종이 높이</param>
        /// <param name="landscape">용지방향</param>
        /// <param name="topM">상 여백</param>
        /// <param name="botM">하 여백</param>
        /// <param name="leftM">좌 여백</param>
        /// <param name="rightM">우 여백</param>
        /// <param name="headerLen">머리말 길이</param>
        /// <param name="footerLen">꼬리말 길이</param>
        /// <param name="gutterLen">제책 여백</param>
        /// <returns></returns>
        internal static bool getPaperInfo(this HwpObjectLib.IHwpObject axHwpCtrl1, out int paperWidth,
                   out int paperHeight, out int landscape, out int topM, out int botM,
                   out int leftM, out int rightM, out int headerLen, out int footerLen,
                   out int gutterLen)
        {
            // All values come from the PageSetup action's defaults, which reflect the page
            // settings at the caret, and no dialog is executed.
            try
            {
                var DHAction = (HwpObjectLib.IDHwpAction)axHwpCtrl1.CreateAction("PageSetup");
                var DHParams = (HwpObjectLib.IDHwpParameterSet)DHAction.CreateSet();
                var DHItemSet = (HwpObjectLib.IDHwpParameterSet)DHParams.CreateItemSet("PageDef", "PageDef");
                DHAction.GetDefault(DHParams);
                // The item set created above is replaced by the one that GetDefault stored under
                // "PageDef", which holds the values read below.
                DHItemSet = (HwpObjectLib.IDHwpParameterSet)DHParams.Item("PageDef");
                landscape = Convert.ToInt32(DHItemSet.Item("Landscape"));
                paperWidth = Convert.ToInt32(DHItemSet.Item("PaperWidth"));
                paperHeight = Convert.ToInt32(DHItemSet.Item("PaperHeight"));
                topM = Convert.ToInt32(DHItemSet.Item("TopMargin"));
                botM = Convert.ToInt32(DHItemSet.Item("BottomMargin"));
                leftM = Convert.ToInt32(DHItemSet.Item("LeftMargin"));
                rightM = Convert.ToInt32(DHItemSet.Item("RightMargin"));
                headerLen = Convert.ToInt32(DHItemSet.Item("HeaderLen"));
                footerLen = Convert.ToInt32(DHItemSet.Item("FooterLen"));
                gutterLen = Convert.ToInt32(DHItemSet.Item("GutterLen"));
                return true;
            }
            catch (Exception)
            {
                // On any failure every out value is zero and false is returned. getPageWidth does
                // not check this flag, so it simply computes from zeros.
                landscape = 0;
                paperWidth = 0;
                paperHeight = 0;
                topM = 0;
                botM = 0;
                leftM = 0;
                rightM = 0;
                headerLen = 0;
                footerLen = 0;
                gutterLen = 0;
                return false;
            }
        }

        /// <summary>
        /// Underline position values for the CharShape UnderlineType item. NONE here is 0, unlike
        /// UNDERLINESHAPE.
        /// </summary>
        public enum UNDERLINETYPE
        {
            NONE=0,//줄없음
            BOTTOM=1,//글자 아래쪽
            CENTER=2,//글자 가운데쪽
            TOP=3//글자 위쪽
        }

        /// <summary>
        /// Line shapes for the CharShape UnderlineShape item. SOLID is 0 and NONE is 1, so NONE is
        /// not the default zero value.
        /// </summary>
        public enum UNDERLINESHAPE
        {
            SOLID=0,///** 실선*/

            NONE=1,///** 없음*/

            DOT=2,///** 점선*/

            DASHDOT=3,///** 파선*/

            DASHDOTDOT=4,///** 이점쇄선*/

            DASH=5,///** 긴파선*/

            THICK=6///** 굵은실선*/

        }

        /// <summary>
        /// ApplyTo values for CharShape and Style actions, with implicit numbering from 0. The
        /// suffix on each name matches its value, and SELECTED_STRING_1 is 1.
        /// </summary>
        public enum ApplyTo_RANGE
        {
            SELECTED_REGION_0=0,  ///선택영역
            SELECTED_STRING_1,    ///선택 문자열
            CURRENT_REGION_2,     ///현재 단락/셀
            DOC_TOTAL_3,          ///문서전체
            NEW_REGION_FROMNOW_4  ///현재 상태에서 다시 설정(쉬프트 누르고 캐럿 이동)
        }

        /// <summary>
        /// Colour constants passed as integer colour values, such as the strike-out colour. The hex
        /// values are used exactly as written.
        /// </summary>
        public enum TEXTCOLOR
        {
            ///<summary>검정</summary>
            BLACK=0x000000, /** Black*/

            ///<summary>파랑</summary>
            BULE=0xff0000, /** Bule*/

            ///<summary>빨강</summary>
            RED=0x0000ff, /** Red*/

            ///<summary>초록</summary>
            GREEN=0x6633, /** Green*/

            ///<summary>갈색</summary>
            BROWN=0x66, /** Brown*/

            ///<summary>노랑</summary>
            YELLOW=0x1598c3 /** Yellow*/
        }


        /// <summary>
        /// A text range as two list/paragraph/position triples: s* for the start and e* for the
        /// end. A default instance is all zeros, which several methods return to mean "nothing
        /// found".
        /// </summary>
        public struct TextPosition
        {
            /// <summary>
            /// List index of the start point, passed to SetPos and GetPos but not to SelectText.
            /// </summary>
            public int slist;
            public int spara;
            public int spos;
            /// <summary>
            /// End-point list index. SelectTextM ignores it, so a range is assumed to lie in one
            /// list.
            /// </summary>
            public int elist;
            public int epara;
            public int epos;
        }


        /// <summary>
        /// Paragraph alignment values numbered 0 to 5, as documented on each member.
        /// </summary>
        public enum ALIGNTYPE
        {
            /// <summary>
            /// (글자) 자동 양쪽 정렬
            /// </summary>
            Justify=0,
            /// <summary>
            /// (글줄) 왼쪽 정렬
            /// </summary>
            LEFT=1,
            /// <summary>
            /// (글줄) 오른쪽 정렬
            /// </summary>
            RIGHT=2,
            /// <summary>
            /// (글줄) 가운데 정렬
            /// </summary>
            CENTER=3,
            /// <summary>
            /// (글줄) 배분 정렬
            /// </summary>
            BAEBUN=4,
            /// <summary>
            /// (글줄) 나눔
            /// </summary>
            NANUM=5
        }


        /// <summary>
        /// Walks every table control in the document, moves each table to the far left, and shrinks
        /// it step by step until its width is at most ColumWidth minus 4 mm.
        /// </summary>
        public static void tableResizeLeft(this HwpObjectLib.IHwpObject axHwpCtrl1,
            int ColumWidth,int charShapeHeightDecreaseCount,int tableResizeUpCount)
        {
            // Editing is forced on for the walk. The previous mode returned here is restored in
            // the finally block, even when the walk fails.
            bool EditStatus = axHwpCtrl1.ctlEditMode(true);
            try
            {
                // Any exception ends the whole walk and is reported through WMsg. Tables after
                // the failing one are left as they are.
                try
                {
                    var _ctrl = (HwpObjectLib.IDHwpCtrlCode)axHwpCtrl1.HeadCtrl;
                    // Walks the control chain from HeadCtrl to its end. Only controls whose
                    // CtrlID is "tbl" are resized.
                    while (_ctrl != null)
                    {
                        var nList = 0;
                        var nPara = 0;
                        var nPos = 0;
                        // CtrlID is compared as a string to "tbl", so only table controls enter
                        // the resize steps.
                        if (_ctrl.CtrlID.ToString() == "tbl")
                        {
                            // The anchor position locates the table in the text so the caret can
                            // be placed on it before selecting the control.
                            var DHSet = (IDHwpParameterSet)_ctrl.GetAnchorPos(0);
                            nList = Convert.ToInt32(DHSet.Item("List"));
                            nPara = Convert.ToInt32(DHSet.Item("Para"));
                            nPos = Convert.ToInt32(DHSet.Item("Pos"));

                            axHwpCtrl1.SetPos(nList, nPara, nPos);
                            axHwpCtrl1.MovePos("27", "", "");
                            axHwpCtrl1.Run("SelectCtrlReverse");
                            // ShapeObjMoveLeft runs a fixed 20 times, with no check of where the
                            // table ends up.
                            for (int i = 0; i < 20; i++)
                            {
                                axHwpCtrl1.Run("ShapeObjMoveLeft"); //왼쪽으로 끝까지
                            }

                            //==리사이즈 방법
                            var DHAction = (IDHwpAction)axHwpCtrl1.CreateAction("TablePropertyDialog");
                            var DHParams = (IDHwpParameterSet)DHAction.CreateSet();
                            DHAction.GetDefault(DHParams);
                            var DHItemSet = (HwpObjectLib.IDHwpParameterSet)DHParams.CreateItemSet("ShapeObject","ShapeObject");
                            // The current table size is read from the TablePropertyDialog defaults
                            // without opening the dialog. The same call re-reads Width in the
                            // shrink loop below.
                            int WidthRelTo = Convert.ToInt32(DHParams.Item("WidthRelTo").ToString());
                            int HeightRelTo = Convert.ToInt32(DHParams.Item("HeightRelTo").ToString());
                            int width = Convert.ToInt32(DHParams.Item("Width").ToString());
                            int height = Convert.ToInt32(DHParams.Item("Height").ToString());

                            // These steps select every cell of the table, so the character-shape
                            // and resize commands below act on the whole table.
                            axHwpCtrl1.Run("ShapeObjTableSelCell");     //첫칸 셀 선택
                            axHwpCtrl1.Run("TableColPageUp");           //위 이동
                            axHwpCtrl1.Run("TableColBegin");            //줄 시작으로
                            axHwpCtrl1.Run("TableCellBlockExtend");     //블럭잡고
                            axHwpCtrl1.Run("TableColPageDown");         //아래로
                            axHwpCtrl1.Run("TableColEnd");              //여기까지 전체 테이블 선택

                            // Font shrinking and upward resizing run only when the table is wider
                            // than ColumWidth, each for the number of steps the caller gives.
                            if (width > ColumWidth)
                            {
                                for (int i = 0; i < charShapeHeightDecreaseCount; i++)
                                {
                                    axHwpCtrl1.Run("CharShapeHeightDecrease");      //폰트 각 줄 높이 줄이기
                                }
                                for (int i = 0; i < tableResizeUpCount; i++)
                                {
                                    axHwpCtrl1.Run("TableResizeUp");         //"표크기 위쪽으로 늘리기"
                                }
                            }

                            int nLoop = 0;
                            // The target is ColumWidth minus 4 mm (1134 HWPUNIT). With ColumWidth
                            // 42520, shrinking continues while the width is above 41386, for at
                            // most 100 steps.
                            while (width > ColumWidth - mmToHWPUNIT(4) && nLoop < 100)
                            {
                                nLoop++;
                                axHwpCtrl1.Run("TableResizeLeft");
                                // Width is refreshed after each TableResizeLeft. Without this read
                                // the loop would compare a stale value and always run 100 times.
                                DHAction.GetDefault(DHParams);
                                width = Convert.ToInt32(DHParams.Item("Width").ToString());
                            }

                            // Cancel clears the cell selection before moving on to the next
                            // control.
                            axHwpCtrl1.Run("Cancel");
                        }
                        // Next is read after the table is processed. The controls themselves are
                        // not deleted, so the chain stays walkable.
                        _ctrl = (HwpObjectLib.IDHwpCtrlCode)_ctrl.Next;
                    }
                }
                catch (Exception ex)
                {
                    clsMCommon.WMsg(ex);
                }
            }
            finally
            {
                // Restores the mode captured before the walk. ctlEditMode only knows 0 and 1, so
                // any other original nonzero mode comes back as 1.
                axHwpCtrl1.ctlEditMode(EditStatus);
            }
        }

        /// <summary>
        /// Returns whether the control was editable before the call (EditMode nonzero) and then
        /// sets EditMode to 1 or 0 from BEditable. This lets callers restore the old state.
        /// </summary>
        public static bool ctlEditMode(this HwpObjectLib.IHwpObject axHwpCtrl1, bool BEditable)
        {
            bool ret = false;
            try
            {
                if(axHwpCtrl1.EditMode==0)
                {
                    ret = false;
                }
                else
                {
                    ret = true;
                }

                if (BEditable)
                {
                    axHwpCtrl1.EditMode = 1;
                }
                else
                {
                    axHwpCtrl1.EditMode = 0;
                }
            }
            catch(Exception ex)
            {
                // After an error the return value is whatever ret held when the exception
                // occurred, which is false if EditMode could not be read.
                clsMCommon.WMsg(ex);
            }

            return ret;
        }

        /// <summary>
        /// Messages are suppressed and the search covers the whole document. Exceptions are
        /// reported through WMsg; the result of Execute is not returned.
        /// </summary>
        public static void allReplaceString(this HwpObjectLib.IHwpObject axHwpCtrl1,string FindString,string ReplaceString)
        {
            try
            {
                axHwpCtrl1.SetMessageBoxMode((int)MS.MessageBoxMode.AllModal);      //새창이 뜨는담에 진행이 되야 함
                var DHAction = (HwpObjectLib.IDHwpAction)axHwpCtrl1.CreateAction("AllReplace");
                var DHParams = (HwpObjectLib.IDHwpParameterSet)DHAction.CreateSet();     //액션에 해당하는 파라미터 셋
                var DHItemSet = (HwpObjectLib.IDHwpParameterSet)DHParams.CreateItemSet("FindReplace", "FindReplace");
                // Defaults go into the FindReplace item set, and that same item set is passed to
                // PopupDialog and Execute.
                DHAction.GetDefault(DHItemSet);  //Default값 세팅하기
                DHItemSet.SetItem("IgnoreMessage", (int)IgnoreMessage.YES);
                DHItemSet.SetItem("Direction", (int)SearchDirection.ALL);       //2가 전체
                // FindType is passed as the literal 1 here, while FindStringPos uses
                // FindType.Normal.
                DHItemSet.SetItem("FindType", 1);
                DHItemSet.SetItem("FindString", FindString);
                DHItemSet.SetItem("ReplaceString", ReplaceString);

                // PopupDialog is called with the filled item set before Execute, and both receive
                // the same parameters.
                DHAction.PopupDialog(DHItemSet);

                DHAction.Execute(DHItemSet);
            }
            catch (Exception ex)
            {
                clsMCommon.WMsg(ex);
            }
        }


        /// <summary>
        /// Hwp 문서 특정 필드로 이동
        /// </summary>
        /// <param name="axHwpCtrl1"></param>
        /// <param name="FieldName"></param>
        /// <param name="bInText"></param>
        /// <param name="BStart"></param>
        /// <param name="BSelect"></param>
        /// <returns></returns>
        public static bool MoveToFieldExM(this HwpObjectLib.IHwpObject axHwpCtrl1, string FieldName, bool bInText, bool BStart, bool BSelect)
        {
            try
            {
                // An empty field name returns false without calling the control. A null name goes
                // to MoveToField, and any exception there also returns false.
                if (FieldName == "") return false;

                bool ret = false;
                if (axHwpCtrl1.MoveToField(FieldName, bInText, BStart, BSelect))
                {
                    // After a successful move the caret gets one more MovePos call before
                    // DoEvents, so it does not necessarily stay where MoveToField left it.
                    axHwpCtrl1.MovePos("27", "", "");
                    clsMCommon.DoEvents();
                    ret = true;
                }

                return ret;
            }
            catch
            {
                return false;
            }
        }

        //=== 지정된 CtrlID의 제어문 전부 삭제 ===
        public static bool DeleteCtrlM(this HwpObjectLib.IHwpObject axHwpCtrl1, string  CtrlId)
        {
            // Stays false on any exception, including an index overflow when the second pass finds
            // more matches than the first. In that case nothing is deleted.
            bool ret = false;
            try
            {
                int nCount = axHwpCtrl1.GetCtrlIDCount(CtrlId);

                // The array is sized by a first pass over the same whole control chain, so the
                // second pass fills it exactly.
                HwpObjectLib.IDHwpCtrlCode[] HwpCtrlarray = new HwpObjectLib.IDHwpCtrlCode[nCount];
                nCount = 0;
                var _ctrl = (HwpObjectLib.IDHwpCtrlCode)axHwpCtrl1.HeadCtrl;

                while (_ctrl != null)
                {
                    string ctrlID = _ctrl.CtrlID;
                    // Next is read before the ID test, and deletion waits until the walk is over,
                    // so the chain is never changed while it is being followed.
                    var nextCtrl = (HwpObjectLib.IDHwpCtrlCode)_ctrl.Next;

                    // Matching is exact and case-sensitive. Controls with a null CtrlID are never
                    // collected.
                    if (ctrlID != null && ctrlID == CtrlId)
                    {
                        HwpCtrlarray[nCount] = _ctrl;
                        nCount += 1;
                    }
                    _ctrl = nextCtrl;
                    
                }
                // Deletion happens only after every match is collected, in chain order.
                foreach(var obj in HwpCtrlarray)
                {
                    axHwpCtrl1.DeleteCtrl(obj);
                }
                ret = true;
            }
            catch (Exception)
            {
            }

            return ret;
        }

        public static void DeleteCtrlM(this HwpObjectLib.IHwpObject axHwpCtrl1,string[] CtrlIDs)
        {
            try
            {
                // The count comes from the same nested loop as the collection below, so the array
                // is sized for exactly what this walk collects.
                int nCount = axHwpCtrl1.GetCtrlIDCount(CtrlIDs);

                HwpObjectLib.IDHwpCtrlCode[] HwpCtrlarray = new HwpObjectLib.IDHwpCtrlCode[nCount];
                nCount = 0;
                var _ctrl = (HwpObjectLib.IDHwpCtrlCode)axHwpCtrl1.HeadCtrl;

                while (_ctrl != null)
                {
                    string ctrlID = _ctrl.CtrlID;
                    var nextCtrl = (HwpObjectLib.IDHwpCtrlCode)_ctrl.Next;
                    // A control is stored once for every matching entry in CtrlIDs, so a duplicate
                    // ID in the list stores the same control twice.
                    foreach(var wantedID in CtrlIDs)
                    {
                        if (ctrlID!=null && ctrlID==wantedID)
                        {
                            HwpCtrlarray[nCount] = _ctrl;
                            nCount += 1;
                        }
                    }
                    
                    _ctrl = nextCtrl;

                }
                // Every array slot is passed to DeleteCtrl. Exceptions are swallowed without any
                // report or result.
                foreach (var obj in HwpCtrlarray)
                {
                    axHwpCtrl1.DeleteCtrl(obj);
                }
            }
            catch (Exception)
            {
            }
        }
        //=== 지정된 CtrlID들의 제어문 갯수 ===
        public static int GetCtrlIDCount(this HwpObjectLib.IHwpObject axHwpCtrl1, string[] CtrlIDs)
        {
            // Counts over the whole chain, once per matching entry. With CtrlIDs {"tbl","tbl"},
            // each table counts 2.
            int ret = 0;
            var _ctrl = (HwpObjectLib.IDHwpCtrlCode)axHwpCtrl1.HeadCtrl;

            while (_ctrl != null)
            {
                string ctrlID = _ctrl.CtrlID;
                var nextCtrl = (HwpObjectLib.IDHwpCtrlCode)_ctrl.Next;

                foreach(var wantedID in CtrlIDs)
                {
                    if (ctrlID!=null && ctrlID==wantedID)
                    {
                        ret += 1;
                    }
                }

                _ctrl = nextCtrl;

            }

            return ret;
        }

        //=== 한글 템플릿 필드 생성 ===
        public static void InsertFieldTemplate(this HwpObjectLib.IHwpObject axHwpCtrl1, string TemplateName, string TemplateDirection,
            string TemplateHelp, int TemplateType, bool BEditable)
        {
            // An empty template name returns without creating anything. Other parameters are
            // passed through unchecked, and exceptions propagate.
            if (TemplateName == "") return;

            var DHAction = (HwpObjectLib.IDHwpAction)axHwpCtrl1.CreateAction("InsertFieldTemplate");
            var DHParams = (HwpObjectLib.IDHwpParameterSet)DHAction.CreateSet();
            DHAction.GetDefault(DHParams);
            //== set param
            DHParams.SetItem("TemplateName", TemplateName);
            DHParams.SetItem("TemplateDirection", TemplateDirection);
            DHParams.SetItem("TemplateHelp",TemplateHelp);
            DHParams.SetItem("TemplateType", TemplateType);
            // BEditable is turned into the 1 or 0 that the Editable item takes.
            if (BEditable)
            {
                DHParams.SetItem("Editable", 1);
            }
            else
            {
                DHParams.SetItem("Editable", 0);
            }

            // ShowSingle is always -1, and callers cannot change it.
            DHParams.SetItem("ShowSingle", -1);
            DHAction.Execute(DHParams);
        }


        /// <summary>
        /// Hwp 문서에서 HwpCtrl.CtrlID갯수를 리턴
        /// </summary>
        /// <param name="axHwpCtrl1"></param>
        /// <param name="CtrlID"></param>
        /// <returns></returns>
        public static int GetCtrlIDCount(this HwpObjectLib.IHwpObject axHwpCtrl1, string CtrlID)
        {
            // Returns 0 for an empty document or for no matches. Comparison is exact and skips
            // controls whose CtrlID is null.
            int ret=0;
            var _ctrl = (HwpObjectLib.IDHwpCtrlCode)axHwpCtrl1.HeadCtrl;
            // Counts controls from HeadCtrl to the end of the chain. This is the same range
            // DeleteCtrlM walks, and its array sizing depends on that.
            while (_ctrl != null)
            {
                string ctrlID = _ctrl.CtrlID;

                if (ctrlID!=null && ctrlID == CtrlID)
                {
                    ret += 1;
                }
                _ctrl = (HwpObjectLib.IDHwpCtrlCode)_ctrl.Next;

            }
            return ret;
        }
        
    }
}
