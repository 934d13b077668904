/*
 * Writes captured protocol packets to a text file in the layout chosen in an export dialog, and
 * colours rows of the decode tree by protocol. InvokeExportDialog shows the dialog, creates the
 * file and passes one StreamWriter down to the packet-view export (a packet range or every
 * filtered packet) or the decode-view export (every packet or a range). Packet-view rows are built
 * by walking the shown column list with a running column index and matching each decoded protocol
 * to a typed column. Decode-view tables are built from the parent and child arrays that
 * DecodeFields fills on the decode manager. Every export can follow each packet with a hex, binary
 * or ASCII dump, and the two colouring methods paint rows from the shared counter
 * m_nProtocolRowIndex.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using ProtocolWindow.Model;
using ProtocolWindow.Dialogs;

#region Protocol

namespace ProtocolWindow.Forms
{
    #region PwMainWindowForm
    #region class PwMainWindowForm :
    /// <summary>
    /// PwMainWindowForm Class
    /// </summary>
    public partial class PwMainWindowForm : Zalrotor.LogicAnalyzer.TpiNet.TlaForm
    {
        #region ExportSelectedPackets
        /// <summary>
        /// ExportSelectedPackets method 
        /// This method  is used to export selected packets data.
        /// </summary>
        private void ExportSelectedPackets(ref StreamWriter writeStream)
        {
            // Index of the filtered packet being visited; the same value is the packet number
            // passed to GetFilteredPacketWithPacketNumber and to AppendHexViewData.
            ulong tpPacketBytesCount = 0;
            int nNoOfProtocols;
            int j;
            byte[] abPacket = null;
            ulong nPacketTimeStamp = 0;
            string tpProtocol = null;
            ulong tpStartPacketNumber = 0;
            ulong tpEndPacketNumber = 0;
            ulong nDecPacketIndex = 0;
            ulong tpTotalPacketsCount;
            ulong tpTemp;
            ulong nStartTimestamp = 0;
            // Index into m_aShownColumnInfoList of the next column to fill. It is reset to 0 for
            // every packet and advances as each column is written or passed over.
            int nData;
            int nColumnType = 0;
            int nColumnTypeName = 0;
            // ColumnTypeName expected for the next decoded-protocol column. Type 0 is the time
            // column and type 1 the protocol-name column, so decoded protocols are matched from
            // type 2 upward.
            int nColType = 2;
            string strFillSeperator = null;

            // One list serves every packet; it is emptied at the end of each exported packet so
            // the next decode starts from an empty list.
            ArrayList aProtocolDecodedList = null;
            PwColumnInfo objPwColumnInfo = null;

            aProtocolDecodedList = new ArrayList();
            //Get the FromMarkId and ToMarkId based on their selection
            if (m_objPwExportManager.PacViewType
                == PwExportManager.PacketViewOptions.Marks)
            {
                // In Marks mode the two mark ids chosen in the dialog are turned into packet
                // numbers through the mark bar, and those numbers bound the range.
                m_cPwLeftMarkBarCtrl.GetMarkDataValue(
                    m_objPwExportManager.FromMarkId,
                    ref tpStartPacketNumber);
                m_cPwLeftMarkBarCtrl.GetMarkDataValue(
                    m_objPwExportManager.ToMarkId,
                    ref tpEndPacketNumber);

            }
            else
            {
                // In Packets mode the start and end packet numbers come straight from the export
                // settings.
                tpStartPacketNumber = m_objPwExportManager.StartPacketNo;
                tpEndPacketNumber = m_objPwExportManager.EndPacketNo;

            }
            //Get toatal packets count
            tpTotalPacketsCount = m_objPwPacketManager.GetFilteredPacketsCount();

            //correcting if it is not in the order
            if (tpStartPacketNumber > tpEndPacketNumber)
            {
                // The ends are swapped so start never exceeds end. For example, marks that resolve
                // to 40 and 12 give the range 12..40, which the inclusive test below needs.
                tpTemp = tpEndPacketNumber;
                tpEndPacketNumber = tpStartPacketNumber;
                tpStartPacketNumber = tpTemp;
            }
            //Export the selected column data  of the packetview

            if (m_objPwExportManager.ColHeaderSelection)
            {
                // The header row of column names is written once, before any packet row.
                ExportPacketViewColumns(ref writeStream);
            }
            //Iterating through each packet
            for (tpPacketBytesCount = 0;
                tpPacketBytesCount < tpTotalPacketsCount;
                tpPacketBytesCount++)
            {
                //Get the packet bytes and its details
                nDecPacketIndex = tpPacketBytesCount;
                //Checking the packet is within the mark or not
                if (nDecPacketIndex >= tpStartPacketNumber
                    && nDecPacketIndex <= tpEndPacketNumber)
                {
                    // Both ends of the range are inclusive, so the range 12..40 writes 29 rows.
                    // Every filtered packet is still visited, and those outside the range are
                    // passed over. The column cursor and expected type are reset here for the new
                    // row.
                    nData = 0;
                    nColType = 2;
                    // Besides the bytes and protocol name, this call fills nStartTimestamp, which
                    // is the value written into the time column.
                    m_objPwPacketManager.GetFilteredPacketWithPacketNumber(
                        tpPacketBytesCount,
                        out abPacket,
                        ref nPacketTimeStamp,
                        ref tpProtocol,
                        ref nStartTimestamp);
                    //To decode data
                    m_objPwDecodeManager.DecodeProtocols(
                        ref abPacket,
                        ref aProtocolDecodedList);

                    //To get the seperators according to the users selection
                    AddSeperator(ref strFillSeperator);
                    //Checking if the column class is Time relative and writing the data to be exported.
                    if (nData < m_objPwColumnSetup.m_aShownColumnInfoList.Count)
                    {
                        // The first shown column decides how the row starts. Type 0 writes the
                        // timestamp and may be followed by a protocol-name column, and type 1
                        // writes the protocol name. Any other type writes nothing here and leaves
                        // nData at 0, so the decoded-protocol loop begins at the first column.
                        objPwColumnInfo
                            = (PwColumnInfo)m_objPwColumnSetup.m_aShownColumnInfoList[nData];
                        // ColumnWidth is used both as the pad width and as the cut length of every
                        // cell in the row.
                        nColumnType = Convert.ToInt32(objPwColumnInfo.ColumnWidth);
                        nColumnTypeName = Convert.ToInt32(objPwColumnInfo.ColumnTypeName);
                        switch (nColumnTypeName)
                        {
                            //Time relative column
                            case 0:
                                {
                                    if (nColumnType
                                        > tpPacketBytesCount.ToString().Length)
                                    {
                                        // PadLeft right-aligns the value. For example, width 10
                                        // and timestamp 12345 give five spaces, then 12345, then
                                        // the separator.
                                        writeStream.Write(
                                            nStartTimestamp.ToString().PadLeft(
                                            nColumnType, ' ') + strFillSeperator);
                                    }
                                    else
                                    {
                                        // A value that does not fit is cut to the first
                                        // nColumnType characters, with no marker.
                                        writeStream.Write(
                                            nStartTimestamp.ToString().Substring(
                                            0, nColumnType) + strFillSeperator);

                                    }
                                    // Moves on to the second shown column. If there is none,
                                    // objPwColumnInfo still refers to the first column, whose type
                                    // is 0, so the protocol-name branch below is skipped.
                                    nData++;
                                    if (nData < m_objPwColumnSetup.m_aShownColumnInfoList.Count)
                                    {
                                        objPwColumnInfo
                                            = (PwColumnInfo)m_objPwColumnSetup.m_aShownColumnInfoList[nData];
                                    }
                                    nColumnType
                                        = Convert.ToInt32(objPwColumnInfo.ColumnWidth);
                                    nColumnTypeName
                                        = Convert.ToInt32(objPwColumnInfo.ColumnTypeName);
                                    //Writing the protocol name if the column is the protocol column

                                    if (nColumnTypeName == 1)
                                    {
                                        // The protocol name is right-aligned in the column width,
                                        // or cut to the width when it is as long or longer.
                                        if (nColumnType > tpProtocol.Length)
                                        {
                                            writeStream.Write(
                                                tpProtocol.PadLeft(nColumnType, ' ') + strFillSeperator);
                                        }
                                        else
                                        {
                                            writeStream.Write(
                                                tpProtocol.Substring(0, nColumnType) + strFillSeperator);
                                        }
                                        // nData moves on only when the second column really is the
                                        // protocol column, so the decoded-protocol loop starts at
                                        // the column after it.
                                        nData++;
                                    }
                                }
                                break;
                            //Writing the protocol name if the column is the protocol column
                            case 1:
                                {
                                    if (nColumnType
                                        > tpPacketBytesCount.ToString().Length)
                                    {
                                        // Writes the protocol name right-aligned, followed by the
                                        // separator, when the row starts with the protocol column.
                                        writeStream.Write(
                                            tpProtocol.PadLeft(nColumnType, ' ') + strFillSeperator);
                                    }
                                    else
                                    {
                                        writeStream.Write(
                                            tpProtocol.Substring(0, nColumnType) + strFillSeperator);

                                    }
                                    // The cursor moves past the protocol-name column so decoded
                                    // protocols start at the next one.
                                    nData++;
                                }
                                break;
                        }
                    }
                    // j walks the decoded protocols while nData walks the remaining columns, both
                    // in step. Once the columns run out, the remaining decoded protocols are not
                    // written.
                    nNoOfProtocols = aProtocolDecodedList.Count;
                    for (j = 0; j < nNoOfProtocols; j++)
                    {
                        if (nData
                            < m_objPwColumnSetup.m_aShownColumnInfoList.Count)
                        {
                            objPwColumnInfo
                                = (PwColumnInfo)m_objPwColumnSetup.m_aShownColumnInfoList[nData];
                            //Writing the decoded values of each protocol
                            nColumnType
                                = Convert.ToInt32(objPwColumnInfo.ColumnWidth);
                            nColumnTypeName
                                = Convert.ToInt32(objPwColumnInfo.ColumnTypeName);
                            // A decoded protocol is written only when its column's type equals
                            // nColType, yet both counters advance either way. For example, decoded
                            // [A,B,C] against columns typed 2, 5, 4: A is written (2 matches 2), B
                            // is passed over (5 against 3), and C is written (4 matches 4).
                            if (nColumnTypeName == nColType)
                            {
                                // The last decoded protocol writes with WriteLine and no
                                // separator, which puts the row's line break here.
                                if (j == nNoOfProtocols - 1)
                                {
                                    // Text that does not fit is cut to width minus one characters
                                    // and ends in ">". For example, width 6 with "Ethernet" gives
                                    // "Ether>".
                                    if (nColumnType > aProtocolDecodedList[j].ToString().Length)
                                    {
                                        writeStream.WriteLine(
                                            aProtocolDecodedList[j].ToString().PadLeft(nColumnType, ' '));
                                    }
                                    else
                                    {
                                        writeStream.WriteLine(
                                            aProtocolDecodedList[j].ToString().Substring(0, nColumnType - 1) + ">");

                                    }
                                }
                                else
                                {
                                    // Protocols before the last one are written with the separator
                                    // after them, using the same pad or cut rule.
                                    if (nColumnType > aProtocolDecodedList[j].ToString().Length)
                                    {
                                        writeStream.Write(
                                            aProtocolDecodedList[j].ToString().PadLeft(nColumnType, ' ') + strFillSeperator);
                                    }
                                    else
                                    {
                                        writeStream.Write(
                                            aProtocolDecodedList[j].ToString().Substring(0, nColumnType - 1) + ">" + strFillSeperator);

                                    }
                                }
                                // Advances to the next column and to the next expected type after
                                // a written cell.
                                nData++;
                                nColType++;
                            }
                            else
                            {
                                // A mismatched column still uses up both the column and the
                                // expected type, so the column and the protocol are passed over
                                // together.
                                nData++;
                                nColType++;
                            }
                        }
                    }//end for loop
                    // When the hex view is requested, the packet's dump follows its row.
                    if (m_objPwExportManager.AppendHexView)
                    {
                        AppendHexViewData(writeStream, tpPacketBytesCount);
                    }

                    // Empties the list so the next packet's decode does not start with this
                    // packet's entries.
                    aProtocolDecodedList.Clear();
                    // Raises the lower bound by one per exported packet. The loop index also rises
                    // by one, so the range test keeps passing for the next packet inside the
                    // range.
                    tpStartPacketNumber++;


                }//end if
            }//end for loop
        }
        #endregion
        #region AddSeperator
        /// <summary>
        /// AddSeperator method 
        /// This method get the seperators according to the users selection.
        /// </summary>
        private void AddSeperator(ref string p_sSeperator)
        {

            // Maps the chosen delimiter to the text written after each cell: tab, comma or
            // semicolon. Any other setting gives a single space, the same mapping
            // WriteColumnNamesBasedOnDelimiter uses for the header.
            if (m_objPwExportManager.Delimitertype
                == PwExportManager.Delimiter.Tab)
            {
                p_sSeperator = "\t";

            }
            else if (m_objPwExportManager.Delimitertype
                == PwExportManager.Delimiter.Comma)
            {
                p_sSeperator = ",";
            }
            else if (m_objPwExportManager.Delimitertype
                == PwExportManager.Delimiter.SemiColon)
            {
                p_sSeperator = ";";

            }
            else
            {
                p_sSeperator = " ";
            }
        }
        #endregion
        #region ExportAllPackets
        /// <summary>
        /// ExportAllPackets method 
        /// This method  is used to export all the packets data.
        /// </summary>
        private void ExportAllPackets(ref StreamWriter writeStream)
        {
            int nNoOfProtocols;
            int j;
            byte[] abPacket = null;
            ulong nPacketTimeStamp = 0;
            string tpProtocol = null;
            ulong tpTotalPacketsCount;
            ulong nTpPacketIndex;
            ulong nStartTimestamp = 0;
            // Here nColType is the index into the shown column list (the role nData plays in
            // ExportSelectedPackets). nColumnType is the ColumnTypeName expected for the next
            // decoded protocol, starting at 2.
            int nColType = 0;
            int nColumnWidth = 0;
            int nColumnTypeName = 0;
            int nColumnType = 2;
            ArrayList aProtocolDecodedList = null;
            PwColumnInfo objPwColumnInfo = null;
            string strFillSeperator = null;

            // Replaced with a new list for each packet inside the loop, so each decode starts from
            // an empty list.
            aProtocolDecodedList = new ArrayList();
            //Get toatal packets count
            tpTotalPacketsCount = m_objPwPacketManager.GetFilteredPacketsCount();
            //Export the selected column details

            if (!m_objPwExportManager.AppendHexView)
            {
                // Both branches write the header only when ColHeaderSelection is set, so the
                // hex-view choice does not change the header.
                if (m_objPwExportManager.ColHeaderSelection)
                {
                    ExportPacketViewColumns(ref writeStream);
                }
            }
            else
            {
                //Export the selected columns with its hexview details
                if (m_objPwExportManager.ColHeaderSelection)
                {
                    ExportPacketViewColumns(ref writeStream);
                }

            }
            //Iterating through each packet
            for (nTpPacketIndex = 0;
                nTpPacketIndex < tpTotalPacketsCount;
                nTpPacketIndex++)
            {
                // Resets the column cursor and the expected decoded-protocol type for the new
                // packet row.
                nColType = 0;
                nColumnType = 2;


                // A new list per packet keeps one packet's decoded protocols out of the next.
                aProtocolDecodedList = new ArrayList();

                //Get the packet informations
                m_objPwPacketManager.GetFilteredPacketWithPacketNumber(
                    nTpPacketIndex,
                    out abPacket,
                    ref nPacketTimeStamp,
                    ref tpProtocol,
                    ref nStartTimestamp);
                // Decoding the content
                m_objPwDecodeManager.DecodeProtocols(
                    ref abPacket,
                    ref aProtocolDecodedList);
                // The separator is read from the export settings again for every packet.
                AddSeperator(ref strFillSeperator);
                //Checking if the column class is Time relative and writing the data to be exported.
                if (m_objPwColumnSetup.m_aShownColumnInfoList.Count > 0)
                {
                    // With at least one shown column, index 0 is always in range here, so
                    // objPwColumnInfo is the first column.
                    if (nColType < m_objPwColumnSetup.m_aShownColumnInfoList.Count)
                    {
                        objPwColumnInfo = (PwColumnInfo)m_objPwColumnSetup.m_aShownColumnInfoList[nColType];
                    }
                    nColumnWidth = Convert.ToInt32(objPwColumnInfo.ColumnWidth);
                    nColumnTypeName = Convert.ToInt32(objPwColumnInfo.ColumnTypeName);
                    // Column types follow the same scheme as the range export: 0 is the time
                    // column and 1 the protocol-name column.
                    switch (nColumnTypeName)
                    {
                        //Time relative column
                        case 0:
                            {
                                if (nColumnWidth > nTpPacketIndex.ToString().Length)
                                {
                                    // The timestamp is right-aligned in the column width and
                                    // followed by the separator.
                                    writeStream.Write(
                                        nStartTimestamp.ToString().PadLeft(
                                        nColumnWidth, ' ') + strFillSeperator);
                                }
                                else
                                {
                                    writeStream.Write(
                                        nStartTimestamp.ToString().Substring(
                                        0, nColumnWidth) + strFillSeperator);

                                }
                                // Moves on to the second column. If there is none, objPwColumnInfo
                                // keeps the first column (type 0), so no protocol name is written.
                                nColType++;
                                if (nColType < m_objPwColumnSetup.m_aShownColumnInfoList.Count)
                                {
                                    objPwColumnInfo = (PwColumnInfo)m_objPwColumnSetup.m_aShownColumnInfoList[nColType];
                                }
                                nColumnWidth = Convert.ToInt32(objPwColumnInfo.ColumnWidth);
                                nColumnTypeName = Convert.ToInt32(objPwColumnInfo.ColumnTypeName);
                                if (nColumnTypeName == 1)
                                {
                                    // Unlike the range export, a protocol name that is too long is
                                    // cut to width minus one characters plus ">". For example,
                                    // width 4 with "TCPv6" gives "TCP>".
                                    if (nColumnWidth > tpProtocol.Length)
                                    {
                                        writeStream.Write(
                                            tpProtocol.PadLeft(nColumnWidth, ' ') + strFillSeperator);
                                    }
                                    else
                                    {
                                        writeStream.Write(
                                            tpProtocol.Substring(0, nColumnWidth - 1) + ">" + strFillSeperator);

                                    }
                                    // Advances past the protocol-name column so decoded protocols
                                    // start at the following column.
                                    nColType++;
                                }


                            }
                            break;
                        case 1:
                            {
                                //Writing the protocol
                                if (nColumnWidth > nTpPacketIndex.ToString().Length)
                                {
                                    // A row that starts with the protocol column writes the name
                                    // right-aligned, or cut with the ">" marker.
                                    writeStream.Write(
                                        tpProtocol.PadLeft(nColumnWidth, ' ') + strFillSeperator);
                                }
                                else
                                {
                                    writeStream.Write(
                                        tpProtocol.Substring(0, nColumnWidth - 1) + ">" + strFillSeperator);

                                }
                                nColType++;
                            }
                            break;
                    }
                    //Writing the protocols and its decoded data

                    nNoOfProtocols = aProtocolDecodedList.Count;
                    // Matches each decoded protocol to the next column by type, as in
                    // ExportSelectedPackets. Both counters advance on a match and on a mismatch
                    // alike.
                    for (j = 0; j < nNoOfProtocols; j++)
                    {
                        if (nColType < m_objPwColumnSetup.m_aShownColumnInfoList.Count)
                        {
                            objPwColumnInfo = (PwColumnInfo)m_objPwColumnSetup.m_aShownColumnInfoList[nColType];
                        }
                        nColumnWidth = Convert.ToInt32(objPwColumnInfo.ColumnWidth);
                        nColumnTypeName = Convert.ToInt32(objPwColumnInfo.ColumnTypeName);
                        if (nColumnTypeName == nColumnType)
                        {

                            // The last decoded protocol ends the row with WriteLine and no
                            // separator.
                            if (j == nNoOfProtocols - 1)
                            {
                                // A value is right-aligned in the column width when it fits;
                                // otherwise it is cut to width minus one characters plus ">".
                                if (nColumnWidth > aProtocolDecodedList[j].ToString().Length)
                                {
                                    writeStream.WriteLine(
                                        aProtocolDecodedList[j].ToString().PadLeft(nColumnWidth, ' '));
                                }
                                else
                                {
                                    writeStream.WriteLine(
                                        aProtocolDecodedList[j].ToString().Substring(0, nColumnWidth - 1) + ">");

                                }
                            }
                            else
                            {
                                if (nColumnWidth > aProtocolDecodedList[j].ToString().Length)
                                {
                                    writeStream.Write(
                                        aProtocolDecodedList[j].ToString().PadLeft(nColumnWidth, ' ') + strFillSeperator);
                                }
                                else
                                {
                                    writeStream.Write(
                                        aProtocolDecodedList[j].ToString().Substring(0, nColumnWidth - 1) + ">" + strFillSeperator);

                                }
                            }
                            // After a written cell, moves to the next column and to the next
                            // expected type.
                            nColType++;
                            nColumnType++;
                        }
                        else
                        {
                            // A mismatch passes over both the column and the protocol.
                            nColType++;
                            nColumnType++;
                        }
                    }//end for loop
                }
                //Exporting the hex view data of the packet;
                if (m_objPwExportManager.AppendHexView)
                {
                    // The dump is written after the row's line break, so it appears under the row.
                    AppendHexViewData(writeStream, nTpPacketIndex);
                }
            }

        }
        #endregion
        #region ExportPacketViewData
        /// <summary>
        /// ExportPacketViewData method 
        /// This method  is used to export packet view data.
        /// </summary>
        private void ExportPacketViewData(ref StreamWriter writeStream)
        {
            // Packets and Marks both take the range path, because ExportSelectedPackets itself
            // reads the mode to find its bounds. Any other mode exports every filtered packet.
            try
            {
                //Exporting the selected columns packet view data
                if (m_objPwExportManager.PacViewType == PwExportManager.PacketViewOptions.Packets)
                {
                    //if only selected packets are to be exported the data will be taken based on 
                    //the start and end packet no
                    ExportSelectedPackets(ref writeStream);

                }
                else if (m_objPwExportManager.PacViewType == PwExportManager.PacketViewOptions.Marks)
                {
                    ExportSelectedPackets(ref writeStream);
                }
                else
                {
                    //if all the packets are to be exported then all the packets in the packetview will be exported
                    ExportAllPackets(ref writeStream);
                }
            }
            catch(Exception)
            {
                // An exception while writing is reported as a save-file warning and does not
                // propagate, so InvokeExportDialog still reaches writeStream.Close.
                CmErrorManager.Show(CmErrorManager.ErrorType.MSG_SAVE_FILE, CommLib.Enums.TlaPlugInType.PROTOCOL_WINDOW,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion
        #region ExportDecodeViewData
        /// <summary>
        /// ExportDecodeViewData method 
        /// This method  is used to export decode view data.
        /// </summary>
        private void ExportDecodeViewData(ref StreamWriter writeStream)
        {

            // For each filtered packet this writes a 143-wide rule, a header row, a second rule,
            // and then each parent line followed by its child rows of three cells.
            try
            {
                //Exporting all the decode view data
                int i;
                int j;
                ulong tpTotalPacketsCount;
                ulong nTpPacketIndex;
                byte[] abPacket = null;
                ulong nPacketTimeStamp = 0;
                string tpProtocol = null;
                int nParentCnt;
                int nItems;
                ArrayList aParentList = null;
                ArrayList aChildList = null;
                aChildList = new ArrayList();
                aParentList = new ArrayList();
                //Get the Total packet count

                tpTotalPacketsCount = m_objPwPacketManager.GetFilteredPacketsCount();
                //Iterating throug each packet
                for (nTpPacketIndex = 0;
                    nTpPacketIndex < tpTotalPacketsCount;
                    nTpPacketIndex++)
                {
                    //Get the packet bytes and its details
                    m_objPwPacketManager.GetFilteredPacket(
                        nTpPacketIndex,
                        out abPacket,
                        ref nPacketTimeStamp,
                        ref tpProtocol);
                    //Exporting the decode view data
                    m_objPwDecodeManager.DecodeFields(ref abPacket);
                    // DecodeFields fills m_nParentCount, m_aParentText, m_aChild and m_aChildText
                    // for this packet, so they must be read after this call and before the next
                    // packet is decoded.
                    nParentCnt = m_objPwDecodeManager.m_nParentCount;
                    aParentList.Clear();
                    //Writing the decode view data
                    writeStream.WriteLine("-".PadRight(143, '-'));
                    // The header cells are 60, 30 and 50 characters wide, each followed by "|",
                    // which lines up with the widths used for the child rows below.
                    writeStream.Write(
                        "Fields".ToString().PadRight(60, ' ') + "|");
                    writeStream.Write(
                        "Comment/Value".ToString().PadRight(30, ' ') + "|");
                    writeStream.WriteLine(
                        "Bitmask".ToString().PadRight(50, ' ') + "|");
                    writeStream.WriteLine("-".PadRight(143, '-'));
                    // Child texts follow each other parent after parent.
                    int nChildText = 0;
                    // Parent texts are indexed by i, while child texts sit in one flat array that
                    // nChildText walks through, parent after parent.
                    for (i = 0; i < nParentCnt; i++)
                    {
                        aParentList.Add(m_objPwDecodeManager.m_aParentText[i]);
                        writeStream.WriteLine(aParentList[i].ToString().PadRight(50, ' '));
                        // m_aChild[i] holds the number of child rows, and each row takes three
                        // child-text entries: field, comment or value, and bitmask. For example,
                        // parents with 2 and 1 child rows read entries 0..5 and then 6..8.
                        nItems = (int)m_objPwDecodeManager.m_aChild[i];
                        nItems *= 3;
                        aChildList.Clear();
                        // j advances by three per pass: once through the loop increment and twice
                        // inside the body.
                        for (j = 0; j < nItems; j++)
                        {
                            aChildList.Add(m_objPwDecodeManager.m_aChildText[nChildText + j]);
                            // The field text is padded to 60 characters to match the header's
                            // Fields cell.
                            writeStream.Write(aChildList[j].ToString().PadRight(
                                60, ' '));
                            j++;
                            aChildList.Add(m_objPwDecodeManager.m_aChildText[nChildText + j]);
                            writeStream.Write(aChildList[j].ToString().PadRight(
                                30, ' '));
                            j++;
                            aChildList.Add(m_objPwDecodeManager.m_aChildText[nChildText + j]);
                            // The third entry ends the line and is padded to MAX_FONT_SIZE.
                            writeStream.WriteLine(aChildList[j].ToString().PadRight(
                                MAX_FONT_SIZE, ' '));
                        }
                        // Moves the flat cursor to the first child-text entry of the next parent.
                        nChildText += nItems;
                    }
                    //Append the hex view data of the packet
                    if (m_objPwExportManager.AppendHexView)
                    {
                        // The dump uses the same filtered index that was read above.
                        AppendHexViewData(writeStream, nTpPacketIndex);
                    }
                }
            }
            catch (Exception)
            {
                // Any exception ends the export and shows a save-file warning, and the stream is
                // left for the caller to close.
                CmErrorManager.Show(CmErrorManager.ErrorType.MSG_SAVE_FILE, CommLib.Enums.TlaPlugInType.PROTOCOL_WINDOW,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion
        #region ExportSelectedDecodeViewData
        /// <summary>
        /// ExportSelectedDecodeViewData method 
        /// This method  is used to export selected decode view data.
        /// </summary>
        private void ExportSelectedDecodeViewData(ref StreamWriter writeStream)
        {

            // Writes the same per-packet field tables as ExportDecodeViewData, limited to an
            // inclusive range taken from marks or from packet numbers.
            try
            {
                //Declaring Variables
                int i;
                int j;
                ulong tpStartPacketNumber = 0;
                ulong tpEndPacketNumber = 0;
                ulong nDecPacketIndex = 0;
                ulong tpTotalPacketsCount;
                ulong tpTemp;
                int nParentCount;
                byte[] abPacket = null;
                ulong nPacketTimeStamp = 0;
                string tpProtocol = null;
                ulong tpPacketBytesCount;
                int nItems;
                ArrayList aParentList = null;
                ArrayList aChildList = null;
                aChildList = new ArrayList();
                aParentList = new ArrayList();

                //Get Total packets count
                tpTotalPacketsCount = m_objPwPacketManager.GetFilteredPacketsCount();
                //Get the From and To Marks
                if (m_objPwExportManager.PacViewType
                    == PwExportManager.PacketViewOptions.Marks)
                {
                    // In Marks mode the chosen mark ids are turned into packet numbers through the
                    // mark bar.
                    m_cPwLeftMarkBarCtrl.GetMarkDataValue(
                        m_objPwExportManager.FromMarkId,
                        ref tpStartPacketNumber);
                    m_cPwLeftMarkBarCtrl.GetMarkDataValue(
                        m_objPwExportManager.ToMarkId,
                        ref tpEndPacketNumber);

                }
                else
                {
                    // Otherwise the packet numbers typed in the export dialog bound the range.
                    tpStartPacketNumber
                        = m_objPwExportManager.StartPacketNo;
                    tpEndPacketNumber = m_objPwExportManager.EndPacketNo;

                }
                //correcting if it is not in the order
                if (tpStartPacketNumber > tpEndPacketNumber)
                {
                    // Orders the bounds so the inclusive test below works; for example, 30 and 5
                    // become 5..30.
                    tpTemp = tpEndPacketNumber;
                    tpEndPacketNumber = tpStartPacketNumber;
                    tpStartPacketNumber = tpTemp;
                }
                //Export the selcted packets
                for (tpPacketBytesCount = 0;
                    tpPacketBytesCount < tpTotalPacketsCount;
                    tpPacketBytesCount++)
                {
                    //Get the packet bytes and its details                       
                    nDecPacketIndex = Convert.ToUInt64(tpPacketBytesCount);
                    //checking the packet is within the mark or not
                    if (nDecPacketIndex >= tpStartPacketNumber
                        && nDecPacketIndex <= tpEndPacketNumber)
                    {
                        // Only packets whose index lies between the two bounds, inclusive, are
                        // read and written.
                        m_objPwPacketManager.GetFilteredPacket(
                            tpPacketBytesCount,
                            out abPacket,
                            ref nPacketTimeStamp,
                            ref tpProtocol);
                        //Exporting the packet bytes decode view data
                        m_objPwDecodeManager.DecodeFields(ref abPacket);
                        // The parent count and the arrays read below are refreshed by the
                        // DecodeFields call just above.
                        nParentCount = m_objPwDecodeManager.m_nParentCount;
                        aParentList.Clear();
                        // Each packet's table opens with a 143-character rule, the column headings
                        // and a second rule.
                        writeStream.WriteLine("-".PadRight(143, '-'));
                        writeStream.Write(
                            "Fields".ToString().PadRight(60, ' ') + "|");
                        writeStream.Write(
                            "Comment/Value".ToString().PadRight(30, ' ') + "|");
                        writeStream.WriteLine(
                            "Bitmask".ToString().PadRight(50, ' ') + "|");
                        writeStream.WriteLine("-".PadRight(143, '-'));

                        // Child texts follow each other parent after parent.
                        int nChildText = 0;
                        for (i = 0; i < nParentCount; i++)
                        {//Writing the decoded data.
                            // Collects the parent text and writes it on its own line, padded to 50
                            // characters.
                            aParentList.Add(m_objPwDecodeManager.m_aParentText[i]);
                            writeStream.WriteLine(
                                aParentList[i].ToString().PadRight(50, ' '));
                            // Each item is three m_aChildText entries.
                            nItems = (int)m_objPwDecodeManager.m_aChild[i];
                            nItems *= 3;
                            aChildList.Clear();
                            // j steps by three per pass, so each pass writes one full child row:
                            // 60, 30 and MAX_FONT_SIZE wide.
                            for (j = 0; j < nItems; j++)
                            {
                                aChildList.Add(m_objPwDecodeManager.m_aChildText[nChildText + j]);
                                writeStream.Write(
                                    aChildList[j].ToString().PadRight(
                                    60, ' '));
                                j++;
                                aChildList.Add(m_objPwDecodeManager.m_aChildText[nChildText + j]);
                                writeStream.Write(
                                    aChildList[j].ToString().PadRight(
                                    30, ' '));
                                j++;
                                aChildList.Add(m_objPwDecodeManager.m_aChildText[nChildText + j]);
                                writeStream.WriteLine(
                                    aChildList[j].ToString().PadRight(
                                    MAX_FONT_SIZE, ' '));
                            }
                            // Moves past this parent's child entries in the flat array.
                            nChildText += nItems;
                        }
                        //Append the hex view data of the packet
                        if (m_objPwExportManager.AppendHexView)
                        {
                            // nDecPacketIndex equals the loop index, so the dump shows the packet
                            // whose table was just written.
                            AppendHexViewData(writeStream, nDecPacketIndex);
                        }
                    }//end if;
                }//end for
            }
            catch (Exception)
            {
                CmErrorManager.Show(CmErrorManager.ErrorType.MSG_SAVE_FILE, CommLib.Enums.TlaPlugInType.PROTOCOL_WINDOW,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion
        #region ExportHexViewColumns
        /// <summary>
        /// ExportHexViewColumns
        /// </summary>
        private void ExportHexViewColumns(ref StreamWriter writeStream)
        {
            // Writes the dump's header row: a rule, an offset label, and one label per byte
            // column. The rule is 83 wide in binary mode, 93 in hex-plus-ASCII mode and 74
            // otherwise.
            try
            {
                int i;
                int k;
                string strColName = "";
                string strByteOffset = "";
                int l = 0;
                // The list is rebuilt on each call and holds exactly the labels written in this
                // header.
                m_aHexColumnNames = new ArrayList();
                l = 0;
                writeStream.WriteLine("");
                if (m_cPwBinaryCxtMenu.Checked)
                {
                    writeStream.WriteLine("-".PadRight(83, '-'));
                }
                else if (m_cPwHexAsciiCxtMenu.Checked)
                {
                    writeStream.WriteLine("-".PadRight(93, '-'));
                }
                else
                {
                    writeStream.WriteLine("-".PadRight(74, '-'));
                }
                // if is binary change the colname
                if (m_cPwBinaryCxtMenu.Checked)
                {
                    // The offset label reads BinOffset in binary mode and HexOffset in every other
                    // mode.
                    strByteOffset = "BinOffset|";
                }
                else
                {
                    strByteOffset = "HexOffset|";
                }

                writeStream.Write(strByteOffset.PadRight(11, ' '));
                //Adding header columns numbers to export array
                if (m_cPwBinaryCxtMenu.Checked)
                {
                    // Binary mode has eight columns (0..7). Other modes have HEX_RDX_COL_COUNT
                    // plus one, because the loop bound is inclusive.
                    k = 7;
                }
                else
                {
                    k = HEX_RDX_COL_COUNT;
                }
                for (i = 0; i <= k; i++)
                {
                    // Labels are hexadecimal, and one-digit labels get a leading zero; for
                    // example, 10 becomes "0A". Labels that already have two digits get no zero
                    // and no suffix.
                    strColName = String.Format("{0:X}", l);
                    if (strColName.Length == 1)
                    {
                        strColName = "0" + strColName;
                        // In hex mode a "|" is added to the label. In binary mode the label is
                        // first padded to 8 so it spans an 8-digit cell.
                        if (m_cPwHexCxtMenu.Checked)
                        {
                            strColName += "|";
                        }
                        else if (m_cPwBinaryCxtMenu.Checked)
                        {
                            strColName = strColName.PadRight(8, ' ');
                            strColName += "|";
                        }
                    }
                    m_aHexColumnNames.Add(strColName);
                    if (m_cPwBinaryCxtMenu.Checked)
                    {
                        // The eighth binary column ends the header line.
                        if (i == 7)
                        {
                            writeStream.WriteLine(strColName.PadRight(4, ' '));
                        }
                        else
                        {
                            writeStream.Write(strColName.PadRight(4, ' '));
                        }
                    }
                    else if (i == HEX_RDX_COL_COUNT)
                    {
                        // The last column in the other modes ends the line; hex-plus-ASCII mode
                        // also adds an ASCII heading after it.
                        if (m_cPwHexAsciiCxtMenu.Checked)
                        {
                            strColName = strColName.PadRight(4, ' ') + "ASCII";
                        }
                        writeStream.WriteLine(strColName.PadRight(4, ' '));
                    }
                    else
                    {
                        writeStream.Write(strColName.PadRight(4, ' '));
                    }
                    // l supplies the number for the next column label.
                    l++;
                }
            }
            catch (Exception) { }

        }
        #endregion
        #region ExportHyphens
        /// <summary>
        /// ExportHyphens
        /// </summary>
        private void ExportHyphens(
            string p_strByteOffset,
            StreamWriter writeStream)
        {
            // Opens the dump with a rule as wide as the header's, then the offset label padded to
            // 11 so the first cell starts in the same place on every line.
            if (m_cPwBinaryCxtMenu.Checked)
            {
                writeStream.WriteLine("-".PadRight(83, '-'));
            }
            else if (m_cPwHexAsciiCxtMenu.Checked)
            {
                writeStream.WriteLine("-".PadRight(93, '-'));
            }
            else
            {
                writeStream.WriteLine("-".PadRight(74, '-'));
            }
            writeStream.Write(p_strByteOffset.PadRight(11, ' '));

        }
        #endregion
        #region WriteToHexView
        /// <summary>
        /// WriteToHexView
        /// </summary>
        private void WriteToHexView(
            string p_strHex,
            string p_strByteOffset,
            StreamWriter writeStream)
        {
            // Ends the current dump line with its last cell, then starts the next line with the
            // next offset label. Each line is therefore opened by the end of the line before it.
            writeStream.WriteLine(
                 p_strHex.ToString().PadRight(4, ' '));
            writeStream.Write(
                p_strByteOffset.ToString().PadRight(11, ' '));

        }
        #endregion
        #region ExportHexViewData
        /// <summary>
        /// ExportHexViewData
        /// </summary>
        private void ExportHexViewData(ref StreamWriter writeStream, ulong p_nDecPacketIndex)
        {
            // Reads the packet again by filtered index and writes one cell per byte: 8 binary
            // digits, one ASCII character, or two hex digits. A line ends at byte k; k starts at
            // HEX_RDX_COL_COUNT (7 in binary mode) and grows by 16 per line (8 in binary mode).
            try
            {
                //Declaring Variables
                int i;
                int nLines = 0;
                int l = 0;
                // k is the index of the byte that closes the current line; l is the number printed
                // in the next offset label.
                int k = HEX_RDX_COL_COUNT;
                int nLineCount = 0;
                byte[] abPacket = null;
                byte[] abHexData = null;
                ulong nPacketTimeStamp = 0;
                string text = "";
                string tpProtocol = null;
                string decodeText = "";
                string strASCIITxt = null;
                string strASCII = null;
                int nCounter = 0;
                //Get the packet bytes
                m_objPwPacketManager.GetFilteredPacket(
                    p_nDecPacketIndex,
                    out abPacket,
                    ref nPacketTimeStamp,
                    ref tpProtocol);

                // Works on the packet bytes just fetched.
                abHexData = abPacket;
                if (abHexData != null)
                {
                    // Counts the full 16-byte lines; for example, 40 bytes give 2. The count is
                    // used after the loop to pad the last, partial line.
                    nLines = abHexData.Length / 16;
                }
                if (m_cPwBinaryCxtMenu.Checked)
                {
                    k = 7;
                }
                //Export the hex view data
                for (i = 0; i < abHexData.Length; i++)
                {
                    // text is empty only before the first byte, so the rule and the "0 |" label
                    // are written once. l then starts at 8 in binary mode and at 10 otherwise.
                    if (text == "")
                    {
                        decodeText = l + " |";
                        ExportHyphens(decodeText, writeStream);
                        if (m_cPwBinaryCxtMenu.Checked)
                        {
                            l += 8;
                        }
                        else
                        {
                            l += 10;
                        }
                    }
                    if (m_cPwBinaryCxtMenu.Checked)
                    {
                        // Binary cells are left-padded to eight digits; for example, 5 becomes
                        // 00000101.
                        text = Convert.ToString(abHexData[i], 2);
                        text = text.PadLeft(8, '0');
                    }
                    else if (m_cPwAsciiCxtMenu.Checked)
                    {
                        // Bytes from 0x20 to 0x7E are shown as characters and all others as ".";
                        // for example, 0x41 gives "A" and 0x0A gives ".".
                        if (abHexData[i] > 0x1F && abHexData[i] < 0x7F)
                        {
                            text = Convert.ToChar(abHexData[i]).ToString();
                        }
                        else
                        {
                            text = ".";
                        }
                    }
                    else
                    {
                        // Hex cells always have two digits; for example, 0x5 becomes "05".
                        text = String.Format("{0:X}", (int)abHexData[i]);
                        if (text.Length == 1)
                        {
                            text = "0" + text;
                        }
                        if (m_cPwHexAsciiCxtMenu.Checked)
                        {
                            if (abHexData[i] > 0x1F && abHexData[i] < 0x7F)
                            {
                                strASCII = Convert.ToChar(abHexData[i]).ToString();
                            }
                            else
                            {
                                strASCII = ".";
                            }
                            // The first line's ASCII text starts with a space that separates it
                            // from the hex cells. Later lines start without it, because the text
                            // is reset to an empty string rather than null.
                            if (strASCIITxt == null)
                            {
                                strASCIITxt = " ";
                            }
                            strASCIITxt = strASCIITxt + strASCII;
                        }
                        // nCounter counts the hex cells on the current line and is used to pad a
                        // partial last line.
                        nCounter++;
                    }
                    // The byte at index k closes the line: its cell gets "|" and WriteToHexView
                    // writes it and starts the next line with the next label.
                    if (i == k)
                    {
                        text += "|";
                        // Labels run 0, 8, 16, 24 in binary mode and 0, 10, 20, 30 in the other
                        // modes. The l == 8 case adds a space so the one-digit label keeps the
                        // same width as the others.
                        if (l == 8)
                        {
                            decodeText = l + " |";
                        }
                        else
                        {
                            decodeText = l + "|";

                        }
                        if (m_cPwBinaryCxtMenu.Checked)
                        {
                            k += 8;
                            l += 8;
                            WriteToHexView(text, decodeText, writeStream);
                        }
                        else if (m_cPwHexAsciiCxtMenu.Checked)
                        {
                            // In hex-plus-ASCII mode the line's ASCII text is appended after its
                            // hex cells, then reset for the next line.
                            k += 16;
                            l += 10;
                            text = text.PadRight(4, ' ');
                            text += strASCIITxt;
                            WriteToHexView(text, decodeText, writeStream);
                            strASCIITxt = "";
                        }
                        else
                        {
                            k += 16;
                            l += 10;
                            WriteToHexView(text, decodeText, writeStream);
                        }
                        // Resets the cell count for the new line and counts one more full line.
                        nCounter = 0;
                        nLineCount++;
                    }
                    else
                    {
                        // Every other cell is written with a "|" after it and padded to 4
                        // characters.
                        text += "|";
                        writeStream.Write(
                           text.ToString().PadRight(4, ' '));
                    }
                }
                //Write the remaining characters
                if (m_cPwHexAsciiCxtMenu.Checked
                    && strASCIITxt != "")
                {

                    // Handles ASCII text left over from a line that the loop did not close.
                    strASCII = null;
                    // Padding applies only once all full lines are written. Each hex cell takes 4
                    // characters and a full line takes 64; for example, 5 leftover bytes fill 20
                    // characters, so 44 spaces of padding line up the ASCII text.
                    if (nLineCount == nLines)
                    {
                        if (nCounter < 16)
                        {
                            nCounter *= 4;
                            nCounter = 64 - nCounter;
                            strASCII = " ";
                        }
                    }
                    if (strASCII != null)
                    {
                        writeStream.Write(
                            strASCII.PadRight(nCounter, ' '));
                    }
                    // The leftover ASCII text ends the dump's last line.
                    writeStream.WriteLine(strASCIITxt.ToString().PadRight(4, ' '));
                }
            }
            catch (Exception) { }
        }
        #endregion
        #region WriteColumnNamesBasedOnDelimiter
        /// <summary>
        /// WriteColumnNamesBasedOnDelimiter
        /// </summary>
        private void WriteColumnNamesBasedOnDelimiter(
            string p_nColName,
            int p_nColWidth,
            StreamWriter writeStream)
        {
            // Uses the same delimiter mapping as AddSeperator. The name is right-aligned in the
            // width, or cut to the width when it does not fit; for example, "Protocol" with width
            // 5 gives "Proto,".
            if (m_objPwExportManager.Delimitertype
                == PwExportManager.Delimiter.SemiColon)
            {
                if (p_nColWidth > p_nColName.Length)
                {
                    writeStream.Write(
                        p_nColName.PadLeft(p_nColWidth, ' ') + ";");
                }
                else
                {
                    writeStream.Write(
                        p_nColName.Substring(0, p_nColWidth) + ";");
                }
            }
            else if (m_objPwExportManager.Delimitertype
                == PwExportManager.Delimiter.Tab)
            {
                if (p_nColWidth > p_nColName.Length)
                {
                    writeStream.Write(
                        p_nColName.PadLeft(p_nColWidth, ' ') + "\t");
                }
                else
                {
                    writeStream.Write(
                        p_nColName.Substring(0, p_nColWidth) + "\t");
                }
            }
            else if (m_objPwExportManager.Delimitertype
                == PwExportManager.Delimiter.Comma)
            {
                if (p_nColWidth > p_nColName.Length)
                {
                    writeStream.Write(
                        p_nColName.PadLeft(p_nColWidth, ' ') + ",");
                }
                else
                {
                    writeStream.Write(
                        p_nColName.Substring(0, p_nColWidth) + ",");
                }
            }
            else
            {
                if (p_nColWidth > p_nColName.Length)
                {
                    writeStream.Write(
                        p_nColName.PadLeft(p_nColWidth, ' ') + " ");
                }
                else
                {
                    writeStream.Write(
                        p_nColName.Substring(0, p_nColWidth) + " ");
                }
            }
        }
        #endregion
        #region ExportPacketViewColumns
        /// <summary>
        /// ExportPacketViewColumns
        /// </summary>
        private void ExportPacketViewColumns(ref StreamWriter writeStream)
        {
            int nDelimiter = 0;
            string strColName = "";
            int i = 0;
            int k = 0;
            int nColWidth = 0;
            PwColumnInfo objPwColumnInfo = null;
            // The rule's width is HEX_RDX_COL_COUNT times m_nColumnCount plus MAX_FONT_SIZE, and
            // the rule is framed with "+" at both ends.
            nDelimiter = HEX_RDX_COL_COUNT * m_nColumnCount + MAX_FONT_SIZE;
            writeStream.WriteLine("+".PadRight(nDelimiter, '-') + "+");

            // Writes the name of every shown column in list order, the same order the packet rows
            // use.
            k = m_objPwColumnSetup.m_aShownColumnInfoList.Count;
            for (i = 0; i < k; i++)
            {
                objPwColumnInfo
                    = (PwColumnInfo)m_objPwColumnSetup.m_aShownColumnInfoList[i];
                strColName = objPwColumnInfo.ColumnName;
                nColWidth = Convert.ToInt32(objPwColumnInfo.ColumnWidth);
                // The last name is written as it stands and ends the line, with no padding or
                // delimiter.
                if (i + 1 == k)
                {
                    writeStream.WriteLine(strColName);
                }
                else
                {
                    // Both branches make the same call, so a TimeStamp column name is formatted
                    // like any other.
                    if (String.CompareOrdinal(strColName, "TimeStamp") == 0)
                    {
                        WriteColumnNamesBasedOnDelimiter(
                            strColName, nColWidth, writeStream);

                    }
                    else
                    {
                        WriteColumnNamesBasedOnDelimiter(
                            strColName, nColWidth, writeStream);
                    }
                }
            }
            // A closing rule of the same width sits between the header and the first packet row.
            writeStream.WriteLine("+".PadRight(nDelimiter, '-') + "+");

        }
        #endregion
        #region InvokeExportDialog
        /// <summary>
        /// InvokeExportDialog
        /// </summary>
        private void InvokeExportDialog()
        {
            try
            {
                // The dialog is given the mark manager, the export settings object and the packet
                // count. The export methods below read their choices from m_objPwExportManager
                // once the dialog has closed.
                PwExportDlg DlgExport = new PwExportDlg();
                FileStream fFile = null;
                DlgExport.Initialize(ref m_objPwMarkManager);
                DlgExport.SetExportManager(ref m_objPwExportManager);
                DlgExport.Text = DlgExport.Text +
                    "- " + this.Text;
                DlgExport.SetPacketNo = m_nPacketCnt;
                DlgExport.ShowDialog();
                // The file name is read whether or not the user confirmed; it is used only on OK.
                m_strFileName = DlgExport.GetSelFileName;
                // Export the Packetview and DecodeView data as per the user selection
                if (DlgExport.DialogResult == DialogResult.OK)
                {
                    // Repaints the form before the export starts writing.
                    Update();
                    // File.Create replaces any existing file of that name.
                    fFile = File.Create(m_strFileName);
                    StreamWriter writeStream = new StreamWriter(fFile);
                    //Packet view selected
                    if (m_objPwExportManager.Viewtype == PwExportManager.ExportView.PacketView)
                    {
                        // Packet view writes column rows. Otherwise the decode view is written,
                        // for every packet when PacViewType is All and for a range in any other
                        // mode.
                        ExportPacketViewData(ref writeStream);
                    }
                    //All packets selected
                    else if (m_objPwExportManager.PacViewType == PwExportManager.PacketViewOptions.All)
                    {
                        ExportDecodeViewData(ref writeStream);
                    }
                    else
                    {
                        ExportSelectedDecodeViewData(ref writeStream);
                    }
                    // Closing the writer flushes the buffered text and closes the file.
                    writeStream.Close();
                }
            }
            catch (Exception)
            {
                // Failures while creating or writing the file are reported as a save-file warning.
                CmErrorManager.Show(CmErrorManager.ErrorType.MSG_SAVE_FILE, CommLib.Enums.TlaPlugInType.PROTOCOL_WINDOW,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion
        #region ApplyColumnSettings
        /// <summary>
        /// ApplyColumnSettings
        /// </summary>
        public void ApplyColumnSettings()
        {
            // Resets the decoded protocol list, reloads the decode stack when not in the
            // system-load state, and resizes the packet byte buffer.
            ulong tpPacketCnt = 0;
            // A new empty list means the colouring methods find no protocol names until it is
            // filled again.
            m_aDecodedProtocolsList = new ArrayList();
            if (!m_bLoadSystemFlag)
            {
                if (m_objPwSelectStack != null)
                {
                    // The stack name comes from the data manager only when a stack selection
                    // object exists; an empty name skips InitializeStack.
                    m_strStackName
                        = m_objPwDataManager.StackName;
                }
                else
                {
                    m_strStackName = "";
                }
                if (m_strStackName != "")
                {
                    m_objPwDecodeManager.InitializeStack(m_strStackName);
                }
            }
            // m_nPacketCnt is also the count passed to the export dialog.
            m_nPacketCnt = m_objPwPacketManager.GetPacketCount();
            tpPacketCnt = m_nPacketCnt;
            // m_abPacket gets one byte per packet in the current count.
            m_abPacket = new byte[tpPacketCnt];
        }
        #endregion
        #region ApplyColorPageOnLoad
        /// <summary>
        ///ApplyColorPageOnLoad
        /// </summary>
        private void ApplyColorPageOnLoad()
        {
            // Paints the parent row and the child rows of every parent from the last decode, each
            // group in its protocol's colour. Rows are counted on from the value
            // m_nProtocolRowIndex has on entry.
            int i;
            int j = 0;
            int nRow = 0;
            int nGridColor;
            Color objColor = Color.Transparent;
            // The returned index is not used here.
            gridPacView.GetSelectedIndex();

            if (m_objPwDecodeManager != null)
            {
                for (i = 0; i < m_objPwDecodeManager.m_nParentCount; i++)
                {
                    nGridColor = 0;
                    if (m_aDecodedProtocolsList != null
                        && m_aDecodedProtocolsList.Count > 0)
                    {
                        // The colour is looked up by the decoded protocol name at the same index
                        // as the parent, kept in m_nProtocolColor, and packed into nRow.
                        m_objPwDecodeManager.GetProtocolColor(
                            m_aDecodedProtocolsList[i].ToString(), ref objColor);
                        m_nProtocolColor = objColor;
                        ConvertToRGB(objColor, out nRow);
                    }
                    if (m_objPwDecodeManager.m_aChild != null)
                    {
                        j = (int)m_objPwDecodeManager.m_aChild[i];
                    }
                    // j becomes the last row of this group, and the inclusive loop paints child
                    // count plus one rows. For example, with a row index of 0 and 3 children, rows
                    // 0..3 are painted and the index ends at 4.
                    j += m_nProtocolRowIndex;
                    nGridColor = m_nProtocolRowIndex;

                    for (; nGridColor <= j; nGridColor++)
                    {
                        // nRow carries the packed colour value into the cell-colouring call.
                        SetCellTextColorForDecodeView(
                            nGridColor, nRow);
                        m_nProtocolRowIndex++;
                    }
                }
            }
        }
        #endregion
        #region ApplyColorPage
        /// <summary>
        ///ApplyColorPage
        /// </summary>
        private void ApplyColorPage()
        {
            // Does the same group painting as ApplyColorPageOnLoad, but takes colours from the
            // colour setup and re-reads the selected packet's details for each parent.
            int i;
            int j = 0;
            int nRow = 0;
            int nGridColor;
            ulong nRowIndex;
            ulong nOffset = 0;
            ulong nPacketTimestamp = 0;
            string strProtocol = "";
            Color clColor = Color.Transparent;
            byte[] abPacket = null;

            // The grid's selected row is the packet whose details are fetched below.
            nRowIndex = gridPacView.GetSelectedIndex();
            PwColorInfo objPwColorInfo = null;

            if (m_objPwDecodeManager != null)
            {
                for (i = 0; i < m_objPwDecodeManager.m_nParentCount; i++)
                {
                    nGridColor = 0;
                    nRowIndex = gridPacView.GetSelectedIndex();
                    //Get Packet Details.
                    if (m_objPwPacketManager != null)
                    {
                        // The last ref argument receives the offset that is then passed to
                        // GetPacketByIndex.
                        m_objPwPacketManager.GetFilteredPacketWithPacketNumber(
                            nRowIndex,
                            out abPacket,
                            ref nPacketTimestamp,
                            ref strProtocol,
                            ref nOffset);
                    }
                    if (nOffset < 0)
                        nOffset = 0;
                    GetPacketByIndex(ref nOffset);
                    if (m_aDecodedProtocolsList != null
                        && m_aDecodedProtocolsList.Count > 0)
                    {
                        // When there are more parents than decoded names, objPwColorInfo keeps the
                        // colour found for the previous protocol.
                        if (i < m_aDecodedProtocolsList.Count)
                        {
                            m_objPwColorSetup.GetColorInfoByProtocol(
                                m_aDecodedProtocolsList[i].ToString(), ref objPwColorInfo);
                        }
                        clColor = objPwColorInfo.ProtocolColor;
                        m_nProtocolColor = clColor;
                        // The packed colour is kept in nRow for this parent's rows.
                        ConvertToRGB(clColor, out nRow);
                    }
                    if (m_objPwDecodeManager.m_aChild != null)
                    {
                        j = (int)m_objPwDecodeManager.m_aChild[i];
                    }
                    // The same inclusive range as in ApplyColorPageOnLoad: one parent row plus its
                    // children, with the shared row counter advancing by one per row.
                    j += m_nProtocolRowIndex;
                    nGridColor = m_nProtocolRowIndex;

                    for (; nGridColor <= j; nGridColor++)
                    {
                        SetCellTextColorForDecodeView(
                            nGridColor, nRow);
                        m_nProtocolRowIndex++;
                    }
                }
            }
        }
        #endregion
        #region SetCellTextColorForDecodeView
        /// <summary>
        /// SetCellTextColorForDecodeView
        /// </summary>
        private void SetCellTextColorForDecodeView(int p_nRowIndex, int p_nGridColor)
        {
            // Row indexes are shifted by one before they reach the tree control, so decode row 0
            // is tree row 1. Columns 3, 4 and 5 of that row are given the colour.
            axMultiColTreeCtrl1.SetCellTextColor(p_nRowIndex + 1, 3, p_nGridColor);
            axMultiColTreeCtrl1.SetCellTextColor(p_nRowIndex + 1, 4, p_nGridColor);
            axMultiColTreeCtrl1.SetCellTextColor(p_nRowIndex + 1, 5, p_nGridColor);

        }
        #endregion
        #region ConvertToRGB
        /// <summary>
        ///ConvertToRGB method
        /// </summary>
        private void ConvertToRGB(Color p_nColor, out int l_nGridColor)
        {
            byte r = 0;
            byte g = 0;
            byte b = 0;
            r = p_nColor.R;
            g = p_nColor.G;
            b = p_nColor.B;
            // Packs the colour as 0x00BBGGRR with red in the low byte; for example, (255,0,0)
            // gives 255 and (0,0,255) gives 16711680.
            l_nGridColor = (int)r | ((int)g << 8) | ((int)b << 16);
        }
        #endregion
        #region ApplyProtWndPage
        /// <summary>
        ///ApplyProtWndPage method
        /// </summary>
        public void ApplyProtWndPage()
        {
            byte rBack;
            byte gBack;
            byte bBack;
            rBack = m_objPwProtWndProperties.BackGroundColor.R;
            gBack = m_objPwProtWndProperties.BackGroundColor.G;
            bBack = m_objPwProtWndProperties.BackGroundColor.B;
            // The grid background is applied through SetGridBackColor.
            SetGridBackColor();
            // Horizontal grid lines are off in both cases, and vertical lines follow the
            // ShowVertGridLines setting.
            if (m_objPwProtWndProperties.ShowVertGridLines)
            {
                gridPacView.ShowVerticalGridLines = true;
                gridPacView.ShowGridLines = false;
            }
            else
            {
                gridPacView.ShowVerticalGridLines = false;
                gridPacView.ShowGridLines = false;
            }

        }
        #endregion

    }
    #endregion //class PwMainWindowForm

    #endregion //PwMainWindowForm
}
#endregion 
