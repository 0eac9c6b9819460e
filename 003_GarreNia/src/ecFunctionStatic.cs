using System;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using CanvasControl;

namespace GarreNia
{
    /// <summary>
    /// Has no access modifier, so it is internal to its assembly; every member is static and the
    /// only shared field is the known-type array that both XML methods pass to their serializers.
    /// </summary>
    class ecFunctionStatic
    {
        // The canvas items have no parameterless constructors, so XmlSerializer cannot handle
        // them; the data contract serializer writes their fields as XML.
        private static readonly Type[] m_CanvasItemTypes = { typeof(RectCanvasItem), typeof(LineCanvasItem), typeof(PolyCanvasItem), typeof(TextCanvasItem), typeof(System.Drawing.PointF), typeof(System.Drawing.FontStyle), typeof(System.Drawing.GraphicsUnit) };

        /// <summary>
        /// Overwrites filePath with one CanvasItem, or a subclass listed in m_CanvasItemTypes, as
        /// XML. The root contract is CanvasItem, so ReadFromXmlFile must use the same root and
        /// known types to read the file back. Exceptions from opening or serializing reach the
        /// caller after the writer has been closed.
        /// </summary>
        public static void WriteToXmlFile(string filePath, CanvasItem objectToWrite)
        {
            // Declared outside the try so the finally can close it; it stays null when the
            // StreamWriter constructor throws, for example on a missing directory, and the null
            // check then skips Close.
            TextWriter writer = null;
            try
            {
                // Without the known-type list, writing an instance whose runtime type is a
                // subclass of CanvasItem makes DataContractSerializer throw, because only the
                // declared root type would be known to it.
                DataContractSerializer serializer = new DataContractSerializer(typeof(CanvasItem), m_CanvasItemTypes);
                // The false argument means truncate: any earlier content of the file is replaced,
                // never appended to.
                writer = new StreamWriter(filePath, false);
                // Disposing the XmlWriter flushes its buffered XML into the StreamWriter.
                // XmlWriter.Create leaves the TextWriter open by default, which is why the finally
                // still has to close it, and that close comes after this flush so the file ends up
                // complete.
                using (XmlWriter xmlWriter = XmlWriter.Create(writer)) serializer.WriteObject(xmlWriter, objectToWrite);
            }
            finally
            {
                if (writer != null)
                {
                    // Closing the StreamWriter flushes its own buffer and releases the file
                    // handle, so the file can be reopened at once by ReadFromXmlFile.
                    writer.Close();
                }
            }
        }

        /// <summary>
        /// Reads one object written by WriteToXmlFile and returns it typed as CanvasItem; the
        /// concrete type recorded in the XML decides which subclass comes back. A missing file,
        /// malformed XML or a root element that is not a CanvasItem contract throws to the caller.
        /// </summary>
        public static CanvasItem ReadFromXmlFile(string filePath)
        {
            // Held outside the try so the finally can release the file handle whether or not
            // ReadObject succeeds.
            TextReader reader = null;
            try
            {
                // Must match the serializer built in WriteToXmlFile, with the same root type and
                // the same known types; otherwise XML that names a subclass cannot be mapped back
                // to a type.
                DataContractSerializer serializer = new DataContractSerializer(typeof(CanvasItem), m_CanvasItemTypes);
                reader = new StreamReader(filePath);
                // The returned object is fully built before the finally runs, so closing the
                // reader afterwards cannot cut the read short.
                return (CanvasItem)serializer.ReadObject(XmlReader.Create(reader));
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Writes objectToWrite in BinaryFormatter format. With append false the file is created or
        /// truncated. With append true, FileMode.Append adds the new graph after the existing bytes
        /// and creates the file if needed, so one file can hold several graphs; ReadFromStream
        /// called repeatedly on one open stream reads them in order, while ReadFromBinaryFile
        /// returns only the first. The object's type must be marked serializable or BinaryFormatter
        /// throws.
        /// </summary>
        public static void WriteToBinaryFile<T>(string filePath, T objectToWrite, bool append = false)
        {
            // The using block disposes the FileStream even if Serialize throws, so the handle is
            // released; on failure the file may already hold part of a graph.
            using (Stream stream = File.Open(filePath, append ? FileMode.Append : FileMode.Create))
            {
                // A new formatter is made on each call, so calls share no formatter state.
                var binaryFormatter = new BinaryFormatter();
                binaryFormatter.Serialize(stream, objectToWrite);
            }
        }

        /// <summary>
        /// Serializes into memory instead of a file and returns the bytes, which
        /// DeserializeFromByteArray can turn back into an object. Unlike SerializeToByteArray it
        /// has no null check of its own.
        /// </summary>
        public static Byte[] ConvertToByteArray<T>(T objectToWrite, bool append = false)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryFormatter binaryFormatter = new BinaryFormatter();
                binaryFormatter.Serialize(stream, objectToWrite);
                // ToArray copies everything written so far regardless of the stream's position, so
                // no rewind is needed before returning.
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Opens an existing file, where FileMode.Open throws if it is missing, and deserializes
        /// only the first graph in it; the cast to T throws InvalidCastException when the stored
        /// object is of another type.
        /// </summary>
        public static T ReadFromBinaryFile<T>(string filePath)
        {
            using (Stream stream = File.Open(filePath, FileMode.Open))
            {
                var binaryFormatter = new BinaryFormatter();
                return (T)binaryFormatter.Deserialize(stream);
            }
        }
        /// <summary>
        /// Deserializes one graph starting at the stream's current position and leaves the position
        /// just past it, so calling it again reads the next graph of a file written with append
        /// true. The caller owns the stream and must dispose it.
        /// </summary>
        public static T ReadFromStream<T>(Stream stream)
        {
            // The formatter reads exactly one graph, not the rest of the stream.
            var binaryFormatter = new BinaryFormatter();
            return (T)binaryFormatter.Deserialize(stream);
        }
        /// <summary>
        /// Returns null for a null object instead of serializing anything; DeserializeFromByteArray
        /// mirrors this by returning null for a null array, so a null survives the round trip.
        /// </summary>
        public static byte[] SerializeToByteArray(object obj)
        {
            if (obj == null)
            {
                return null;
            }
            var bf = new BinaryFormatter();
            using (var ms = new MemoryStream())
            {
                bf.Serialize(ms, obj);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// The class constraint makes default(T) null, so a null array yields null rather than an
        /// exception. The array must hold exactly what BinaryFormatter wrote, as produced by
        /// SerializeToByteArray or ConvertToByteArray.
        /// </summary>
        public static T DeserializeFromByteArray<T>(byte[] byteArray) where T : class
        {
            if (byteArray == null)
            {
                return default(T);
            }
            // The using block disposes the stream even when Deserialize throws on bytes that are
            // not a BinaryFormatter graph.
            using (var memStream = new MemoryStream())
            {
                var binForm = new BinaryFormatter();
                // Writing the bytes leaves the position at the end of the stream; the Seek back to
                // the start is required, otherwise Deserialize would begin at the end and find
                // nothing to read.
                memStream.Write(byteArray, 0, byteArray.Length);
                memStream.Seek(0, SeekOrigin.Begin);
                return (T)binForm.Deserialize(memStream);
            }
        }

        /// <summary>
        /// Rebuilds GlobalVariable.ReportFilesDataTable from the database on every call and
        /// replaces the previous table, so code that kept a reference to the old table keeps seeing
        /// the old rows.
        /// </summary>
        public static void SetGlobalVarialeReportFilesDataTable()
        {
            // A report's own file comes from ec_ReportFile with SeqNo forced to 0. Grouped files
            // come from ec_ReportFileGroup unless some ec_ReportFile row, whatever its Status,
            // already has the same ReportID and ReportPath; a NULL Status counts as 'A'. Example:
            // ec_ReportFile holds (R1, pathA) and the group table holds (R1, pathA, 2) and (R1,
            // pathB, 1); the result is pathA with SeqNo 0, then pathB with SeqNo 1, since rows
            // sort by ReportID and then SeqNo.
            string sSQL = @" SELECT ReportPath, ReportID, SeqNo=0 FROM ec_ReportFile AS a WHERE ISNULL(Status,'A') = 'A' 
                                   UNION ALL 
                                   SELECT ReportPath, ReportID, SeqNo FROM ec_ReportFileGroup as b WHERE ISNULL(Status,'A') = 'A' 
                                           AND NOT EXISTS(SELECT 1 from ec_ReportFile a where a.ReportID = b.ReportID and a.ReportPath = b.ReportPath)
                                   ORDER BY ReportID, SeqNo ASC  ";
            // Runs against GlobalVariable.AppConnString through DataSetFactory; if the query
            // throws, the assignment never happens and the previous table stays in place.
            GlobalVariable.ReportFilesDataTable = DataSetFactory.ExecuteQueryToDataTable(GlobalVariable.AppConnString, sSQL);

        }

        /// <summary>
        /// Converts a grid cell's text to decimal hours. An empty string gives 0, and so does any
        /// data type that neither ecIsDataTypeDateType nor ecIsDataTypeTimeSpan accepts. A blank
        /// punch and a midnight punch therefore both read as 0, which is why callers test the text
        /// length to tell them apart.
        /// </summary>
        static decimal TimeValue(string time, string dataType)
        {
            decimal rtn = 0;
            // Only the length is tested, so text made of spaces still goes on to be parsed.
            if (time.Length > 0)
            {
                // Date-typed columns use only the time of day, so a value at 08:30 on any date
                // gives 8.5; TimeSpan columns use total hours, so "1.02:00:00" gives 26 and
                // results can exceed 24.
                if (dataType.ecIsDataTypeDateType())
                {
                    // DateTime.Parse uses the current culture. Text it cannot read throws
                    // FormatException out of TimeValue and out of ComputeHoursWorked, whose try
                    // block starts much later.
                    rtn = System.Convert.ToDecimal(DateTime.Parse(time).TimeOfDay.TotalHours);
                }
                else if (dataType.ecIsDataTypeTimeSpan())
                    rtn = System.Convert.ToDecimal(TimeSpan.Parse(time).TotalHours);
            }
            return rtn;
        }

        /// <summary>
        /// Recomputes the current grid row's timekeeping figures in place. functions selects the
        /// optional rule-based steps: null runs all of them, otherwise ecSearchString decides
        /// whether "adjtimein", "latesam" and "latespm" run. The band lookups against ds run
        /// whatever functions holds. Exceptions raised from the RT computation onward are shown in
        /// a message box and go no further; earlier ones reach the caller.
        /// </summary>
        static void ComputeHoursWorked(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid, String[] functions, DataSet ds)
        {
            // Each time column is read three ways: its text length (0 means a blank cell, since
            // TimeValue cannot tell blank from 00:00), its raw text, and its decimal hours. The
            // column's DataType decides how TimeValue parses it.
            int timeInLen = grid.Columns["TimeIn"].Value.ToString().Length;
            String timeIn = grid.Columns["TimeIn"].Value.ToString();
            decimal myTimeIn = TimeValue(timeIn, grid.Columns["TimeIn"].DataType.ToString());

            // SchTimeIn's length tells whether the row has a morning schedule at all; with none,
            // the AdjTimeIn step keeps the actual TimeIn.
            int schTimeInLen = grid.Columns["SchTimeIn"].Value.ToString().Length;
            String schTimeIn = grid.Columns["SchTimeIn"].Value.ToString();
            decimal mySchTimeIn = TimeValue(schTimeIn, grid.Columns["SchTimeIn"].DataType.ToString());

            // TimeInPM is the second punch-in; its hours drive the LatePMComputation lookup and
            // the rule-based PM late.
            int timeIn2Len = grid.Columns["TimeInPM"].Value.ToString().Length;
            String timeIn2 = grid.Columns["TimeInPM"].Value.ToString();
            decimal myTimeIn2 = TimeValue(timeIn2, grid.Columns["TimeInPM"].DataType.ToString());

            // TimeInOT is used only near the end, where a value different from TimeOut removes the
            // OT and OTND measured at that time from the totals.
            int timeIn3Len = grid.Columns["TimeInOT"].Value.ToString().Length;
            String timeIn3 = grid.Columns["TimeInOT"].Value.ToString();
            decimal myTimeIn3 = TimeValue(timeIn3, grid.Columns["TimeInOT"].DataType.ToString());

            // SchTimeInPM, together with TimeInPM, decides both the AdjTimeIn choice when there is
            // no morning punch and the rule-based PM late.
            int schTimeIn2Len = grid.Columns["SchTimeInPM"].Value.ToString().Length;
            String schTimeIn2 = grid.Columns["SchTimeInPM"].Value.ToString();
            decimal mySchTimeIn2 = TimeValue(schTimeIn2, grid.Columns["SchTimeInPM"].DataType.ToString());

            // Holiday, rest day and special day act alike everywhere below: any one of them turns
            // off the regular-day late rules and turns on every offset flag.
            Boolean myHoliday = grid.Columns["IsHoliday"].Value.ToString().ecToBool();
            Boolean myRestday = grid.Columns["IsRestday"].Value.ToString().ecToBool();
            Boolean myIsSpecialDay = grid.Columns["IsSpecialDay"].Value.ToString().ecToBool();


            // WithLateAndUndertime gates the plain LatesAM, LatesPM, UndertimeAM and UndertimePM
            // writes from bands; the ND variants are written regardless, and
            // OffsetLatesAndUndertime reads every late and undertime value as 0 when it is off.
            Boolean myLatesUnderTime = grid.Columns["WithLateAndUndertime"].Value.ToString().ecToBool();
            // AdjTimeIn is read here, before the adjtimein step below may overwrite the cell, so
            // myAdjTimeIn1 in the LatesAM rules is the value the row held on entry, not the one
            // chosen in this call.
            String curAdjTimeIn1 = grid.Columns["AdjTimeIn"].Value.ToString();
            decimal myAdjTimeIn1 = TimeValue(curAdjTimeIn1, grid.Columns["AdjTimeIn"].DataType.ToString());
            // The grace-period time only suppresses a late; once TimeIn passes it, the late is
            // measured from myAdjTimeIn1, not from the grace time.
            String curSchTimeInGracePeriod = grid.Columns["SchTimeInGracePeriod"].Value.ToString();
            decimal mySchTimeInGracePeriod = TimeValue(curSchTimeInGracePeriod, grid.Columns["SchTimeInGracePeriod"].DataType.ToString());

            // SchTimeInCutOff bounds the LatesAM rules: an arrival after it counts no late, except
            // that a cutoff of 4 hours or less is passed over whenever TimeIn is after
            // myAdjTimeIn1.
            int schTimeInCutOffLen = grid.Columns["SchTimeInCutOff"].Value.ToString().Length;
            String schTimeInCutOff = grid.Columns["SchTimeInCutOff"].Value.ToString();
            decimal mySchTimeInCutOff = TimeValue(schTimeInCutOff, grid.Columns["SchTimeInCutOff"].DataType.ToString());

            // TimeOut selects the HoursWorkedComputation band that RT, OT, OTND and ND come from;
            // with no matching band the method returns before undertime or any of those is
            // written.
            int timeOutLen = grid.Columns["TimeOut"].Value.ToString().Length;
            String timeOut = grid.Columns["TimeOut"].Value.ToString();
            decimal myTimeOut = TimeValue(timeOut, grid.Columns["TimeOut"].DataType.ToString());

            // TimeOutPM, when present and different from TimeOut, replaces TimeOut only for the
            // UndertimePM and UndertimePMND lookup.
            int time2OutLen = grid.Columns["TimeOutPM"].Value.ToString().Length;
            String time2Out = grid.Columns["TimeOutPM"].Value.ToString();
            decimal myTime2Out = TimeValue(time2Out, grid.Columns["TimeOutPM"].DataType.ToString());

            // TimeOutAM, when present and different from TimeOut, replaces TimeOut only for the
            // UndertimeAM and UndertimeAMND lookup.
            int time3OutLen = grid.Columns["TimeOutAM"].Value.ToString().Length;
            String time3Out = grid.Columns["TimeOutAM"].Value.ToString();
            decimal myTime3Out = TimeValue(time3Out, grid.Columns["TimeOutAM"].DataType.ToString());

            String filterRecord = "";
            // Carries across sections: each band lookup overwrites it, and where a lookup is
            // skipped the value left by the previous section stays in effect.
            decimal myexcesstime = 0;
            // Reassigned to each table's DefaultView in turn. The RowFilter set on a DefaultView
            // stays on the table after the method returns, so other users of that view see the
            // last filter applied here.
            DataView dataView;
            // Taken from whichever band row is current; it decides whether the matching L_ columns
            // are written at all, and when false they keep their old values.
            Boolean leadDay;

            // Rule-based AdjTimeIn, run when functions is null or lists adjtimein. Branches are
            // tried in order: TimeIn with no schedule keeps TimeIn; no TimeIn but a PM punch keeps
            // the later of TimeInPM and SchTimeInPM; on a holiday, rest day or special day a
            // TimeIn after schedule keeps TimeIn; every other case uses SchTimeIn. Example: on a
            // regular day, TimeIn 8:10 and SchTimeIn 8:00 give AdjTimeIn 8:00.
            if (functions == null || functions.ecSearchString("adjtimein") >= 0)
            {
                // Holds text, not hours, because the chosen source cell's text is copied as it is.
                String myRecord = "";

                if (timeInLen > 0 && schTimeInLen == 0)
                    myRecord = timeIn;
                else if (timeInLen == 0 && timeIn2Len > 0 && schTimeIn2Len > 0 && (myTimeIn2 > mySchTimeIn2))
                    myRecord = timeIn2;
                else if (timeInLen == 0 && timeIn2Len > 0 && schTimeIn2Len > 0 && (myTimeIn2 <= mySchTimeIn2))
                    myRecord = schTimeIn2;
                else if (myTimeIn > mySchTimeIn & (myHoliday | myRestday | myIsSpecialDay))
                    myRecord = timeIn;
                else
                    myRecord = schTimeIn;

                // The cell receives the chosen text, not its decimal hours, so it keeps the format
                // of the source column.
                grid.Columns["AdjTimeIn"].Value = myRecord;
            }

            // LateAMComputation bands are matched on TimeShiftID and the half-open range TimeInFr
            // <= TimeIn < TimeInTo, so a punch exactly on a boundary belongs to the later band:
            // with bands 8-9 and 9-10, TimeIn 9.0 matches 9-10. A blank TimeIn is matched as hour
            // 0.
            dataView = ds.Tables["LateAMComputation"].DefaultView;
            leadDay = false;

            dataView.RowFilter = "";
            // TimeShiftID is embedded as a quoted string and the decimal hours as numeric
            // literals, so the band columns are compared numerically against TimeIn's hours.
            dataView.RowFilter = "TimeShiftID = '" + grid.Columns["TimeShiftID"].Value + "' AND TimeInFr <= " + myTimeIn + " AND TimeInTo > " + myTimeIn;
            // A matching band takes precedence: the rule-based LatesAM below runs only when no
            // band covers TimeIn.
            if (dataView.Count > 0)
            {
                leadDay = dataView[0]["LeadDay"].ToString().ecToBool();

                // With ExcessToLateAM set, the time past the band start is added to the band's
                // fixed late. Example: TimeInFr 8.0, LateAM 0.25 and TimeIn 8.1 give an excess of
                // 0.1 and LatesAM 0.35; without the flag LatesAM is 0.25.
                if (dataView[0]["ExcessToLateAM"].ToString().ecToBool())
                    myexcesstime = myTimeIn - dataView[0]["TimeInFr"].ToString().ecToNumber<decimal>();
                else
                    myexcesstime = 0;

                // LatesAM and L_LatesAM are written only when the row has lates and undertime
                // enabled; otherwise they keep their current values.
                if (myLatesUnderTime)
                {
                    grid.Columns["LatesAM"].Value = dataView[0]["LateAM"].ToString().ecToNumber<decimal>() + myexcesstime;

                    // The lead-day late gets the same excess, added to the band's own lead-day
                    // value.
                    if (leadDay)
                        grid.Columns["L_LatesAM"].Value = dataView[0]["L_LateAM"].ToString().ecToNumber<decimal>() + myexcesstime;
                }

                // The ND late has its own flag, so the excess is recomputed and may be added to
                // LatesAMND even when it was not added to LatesAM.
                if (dataView[0]["ExcessToLateAMND"].ToString().ecToBool())
                    myexcesstime = myTimeIn - dataView[0]["TimeInFr"].ToString().ecToNumber<decimal>();
                else
                    myexcesstime = 0;

                // Written even when WithLateAndUndertime is off.
                grid.Columns["LatesAMND"].Value = dataView[0]["LateAMND"].ToString().ecToNumber<decimal>() + myexcesstime;

                // The lead-day ND late gets the ND excess, which is 0 when ExcessToLateAMND is
                // off.
                if (leadDay)
                    grid.Columns["L_LatesAMND"].Value = dataView[0]["L_LateAMND"].ToString().ecToNumber<decimal>() + myexcesstime;
            }
            else if (functions == null || functions.ecSearchString("latesam") >= 0)
            {
                // Stays 0 when no branch below applies, for example with a blank TimeIn or
                // SchTimeIn, and that 0 is still written, clearing any earlier late.
                decimal myLatesHoursAM = 0;

                // Lates are computed only on regular days with lates enabled; otherwise LatesAM is
                // left untouched rather than zeroed.
                if (!myHoliday && !myRestday && !myIsSpecialDay && myLatesUnderTime)
                {
                    // The first matching branch wins: up to 12 hours early counts 0; 12 or more
                    // early is taken as past midnight (SchTimeIn and AdjTimeIn 22, TimeIn 0.5 give
                    // 0.5 + 24 - 22 = 2.5); within SchTimeInGracePeriod counts 0; a cutoff of 4 or
                    // less charges any TimeIn after AdjTimeIn; after the cutoff counts 0;
                    // otherwise TimeIn - AdjTimeIn. Example: grace 8.25, AdjTimeIn 8.0, cutoff 12
                    // and TimeIn 8.5 give 0.5.
                    if (timeInLen > 0 && schTimeInLen > 0 && myTimeIn <= mySchTimeIn && (mySchTimeIn - myTimeIn) <= 12)
                        myLatesHoursAM = 0;
                    else if (timeInLen > 0 && schTimeInLen > 0 && myTimeIn <= mySchTimeIn && (mySchTimeIn - myTimeIn) >= 12)
                        myLatesHoursAM = (myTimeIn + 24) - myAdjTimeIn1;
                    else if (timeInLen > 0 && schTimeInLen > 0 && myTimeIn <= mySchTimeInGracePeriod)
                        myLatesHoursAM = 0;
                    else if (timeInLen > 0 && schTimeInLen > 0 && schTimeInCutOffLen > 0 && myTimeIn > myAdjTimeIn1 && mySchTimeInCutOff <= 4)
                        myLatesHoursAM = myTimeIn - myAdjTimeIn1;
                    else if (timeInLen > 0 && schTimeInLen > 0 && schTimeInCutOffLen > 0 && myTimeIn > mySchTimeInCutOff)
                        myLatesHoursAM = 0;
                    else if (timeInLen > 0 && schTimeInLen > 0 && myTimeIn > myAdjTimeIn1 && (schTimeInCutOffLen == 0 || myTimeIn <= mySchTimeInCutOff))
                        myLatesHoursAM = myTimeIn - myAdjTimeIn1;

                    grid.Columns["LatesAM"].Value = myLatesHoursAM;
                }
            }

            // LatePMComputation is matched like the AM table but on TimeInPM's hours; a blank
            // TimeInPM is matched as hour 0.
            dataView = ds.Tables["LatePMComputation"].DefaultView;
            dataView.RowFilter = "";
            dataView.RowFilter = "TimeShiftID = '" + grid.Columns["TimeShiftID"].Value + "' AND TimeInFr <= " + myTimeIn2 + " AND TimeInTo > " + myTimeIn2;
            if (dataView.Count > 0)
            {
                leadDay = dataView[0]["LeadDay"].ToString().ecToBool();

                // The excess is computed whether or not any ExcessTo flag is set; it is added only
                // where a flag asks for it.
                myexcesstime = myTimeIn2 - dataView[0]["TimeInFr"].ToString().ecToNumber<decimal>();

                if (myLatesUnderTime)
                {
                    // ExcessToLatePM adds the excess; without it the band's raw cell value is
                    // copied unconverted.
                    if (dataView[0]["ExcessToLatePM"].ToString().ecToBool())
                    {
                        grid.Columns["LatesPM"].Value = dataView[0]["LatePM"].ToString().ecToNumber<decimal>() + myexcesstime;

                        // The lead-day late gets the same excess, measured from the same band
                        // start.
                        if (leadDay)
                            grid.Columns["L_LatesPM"].Value = dataView[0]["L_LatePM"].ToString().ecToNumber<decimal>() + myexcesstime;
                    }
                    else
                    {
                        grid.Columns["LatesPM"].Value = dataView[0]["LatePM"];

                        if (leadDay)
                            grid.Columns["L_LatesPM"].Value = dataView[0]["L_LatePM"];
                    }
                }

                // LatesPMND follows its own flag and is written whether or not lates are enabled
                // for the row.
                if (dataView[0]["ExcessToLatePMND"].ToString().ecToBool())
                {
                    grid.Columns["LatesPMND"].Value = dataView[0]["LatePMND"].ToString().ecToNumber<decimal>() + myexcesstime;

                    if (leadDay)
                        grid.Columns["L_LatesPMND"].Value = dataView[0]["L_LatePMND"].ToString().ecToNumber<decimal>() + myexcesstime;
                } 
                else
                {
                    // Raw copy, as for LatesPM without its flag.
                    grid.Columns["LatesPMND"].Value = dataView[0]["LatePMND"];

                    if (leadDay)
                        grid.Columns["L_LatesPMND"].Value = dataView[0]["L_LatePMND"];
                }
                    
            }
            else if (functions == null || functions.ecSearchString("latespm") >= 0)
            {
                decimal myLatesHoursPM = 0;

                if (!myHoliday && !myRestday && !myIsSpecialDay && myLatesUnderTime && timeIn2Len > 0 && schTimeIn2Len > 0 && myTimeIn2 > mySchTimeIn2)
                    myLatesHoursPM = (myTimeIn2 - mySchTimeIn2);
                else if (timeInLen > 0 && timeIn2Len > 0 && myTimeIn2 > mySchTimeIn2 && (myHoliday | myRestday | myIsSpecialDay))
                    myLatesHoursPM = (myTimeIn2 - mySchTimeIn2);

                // Written every time this branch runs, so an earlier LatesPM is reset to 0 when
                // neither rule applies.
                grid.Columns["LatesPM"].Value = myLatesHoursPM;
            }


            // Lates totals the two halves only when ecGetColumnIndex reports an index above 0.
            // Example: LatesAM 0.35 and LatesPM 0.5 give 0.85.
            if (grid.ecGetColumnIndex("Lates") > 0)
                grid.Columns["Lates"].Value = grid.Columns["LatesAM"].Value.ToString().ecToNumber<decimal>() + grid.Columns["LatesPM"].Value.ToString().ecToNumber<decimal>();

            String filterString;

            // HoursWorkedComputation is matched on TimeOut's hours over the half-open range
            // TimeOutFr <= TimeOut < TimeOutTo. The filter text is kept in filterString so the
            // TimeOut band can be restored after the TimeOutAM and TimeOutPM lookups.
            filterRecord = "TimeShiftID = '" + grid.Columns["TimeShiftID"].Value + "' AND TimeOutFr <= " +
                          myTimeOut + " AND TimeOutTo > " + myTimeOut;
            filterString = filterRecord;
            dataView = ds.Tables["HoursWorkedComputation"].DefaultView;
            dataView.RowFilter = filterString;
            // Without a band for TimeOut the method returns here: lates already written stay, but
            // undertime, RT, OT, OTND, ND and the offsets are not touched.
            if (dataView.Count == 0)
                return;
            // Reflects the TimeOut band, and is replaced if TimeOutAM selects another band.
            leadDay = dataView[0]["LeadDay"].ToString().ecToBool();

            // A distinct TimeOutAM switches the view to that punch's band and measures the excess
            // from its TimeOutFr; otherwise the TimeOut band stays current and myexcesstime keeps
            // whatever the late sections left.
            if (time3OutLen > 0 && (myTime3Out != myTimeOut))
            {
                dataView.RowFilter = "";
                dataView.RowFilter = "TimeShiftID = '" + grid.Columns["TimeShiftID"].Value + "' AND TimeOutFr <= " +
                                     myTime3Out + " AND TimeOutTo > " + myTime3Out;

                // Example: TimeOutAM 11.75 in a band starting at 11.5 gives an excess of 0.25 for
                // the AM undertime.
                myexcesstime = myTime3Out - dataView[0]["TimeOutFr"].ToString().ecToNumber<decimal>();
                leadDay = dataView[0]["LeadDay"].ToString().ecToBool();
            }

            // Undertime shrinks as the punch-out moves later, so the excess is subtracted.
            // Example: TimeOutFr 16.0, band UndertimeAM 1.0 and TimeOutAM 16.25 give 0.75 when
            // ExcessToUndertimeAM is set.
            if (myLatesUnderTime)
            { 
                if (dataView.Count > 0 && dataView[0]["ExcessToUndertimeAM"].ToString().ecToBool())
                {
                    grid.Columns["UndertimeAM"].Value = dataView[0]["UndertimeAM"].ToString().ecToNumber<decimal>() - myexcesstime;

                    if (leadDay)
                        grid.Columns["L_UndertimeAM"].Value = dataView[0]["L_UndertimeAM"].ToString().ecToNumber<decimal>() - myexcesstime;
                } 
                else
                {
                    // Without the flag the band's raw cell is copied unconverted.
                    grid.Columns["UndertimeAM"].Value = dataView[0]["UndertimeAM"];

                    if (leadDay)
                        grid.Columns["L_UndertimeAM"].Value = dataView[0]["L_UndertimeAM"];
                } 
            }

            // UndertimeAMND is written regardless of WithLateAndUndertime, from the same band as
            // UndertimeAM.
            if (dataView.Count > 0 && dataView[0]["ExcessToUndertimeAMND"].ToString().ecToBool())
            {
                grid.Columns["UndertimeAMND"].Value = dataView[0]["UndertimeAMND"].ToString().ecToNumber<decimal>() - myexcesstime;

                if (leadDay)
                    grid.Columns["L_UndertimeAMND"].Value = dataView[0]["L_UndertimeAMND"].ToString().ecToNumber<decimal>() - myexcesstime;
            } 
            else
            {
                // Copied raw when ExcessToUndertimeAMND is off.
                grid.Columns["UndertimeAMND"].Value = dataView[0]["UndertimeAMND"];

                if (leadDay)
                    grid.Columns["L_UndertimeAMND"].Value = dataView[0]["L_UndertimeAMND"];
            }


            // Back to the TimeOut band: the PM undertime starts from TimeOut's excess and lead-day
            // flag, and only a distinct TimeOutPM replaces them.
            dataView.RowFilter = filterString;
            myexcesstime = myTimeOut - dataView[0]["TimeOutFr"].ToString().ecToNumber<decimal>();
            leadDay = dataView[0]["LeadDay"].ToString().ecToBool();

            // The same switch as for TimeOutAM, using TimeOutPM's band and excess.
            if (time2OutLen > 0 && (myTime2Out != myTimeOut))
            {
                dataView.RowFilter = "";
                dataView.RowFilter = "TimeShiftID = '" + grid.Columns["TimeShiftID"].Value + "' AND TimeOutFr <= " +
                                     myTime2Out + " AND TimeOutTo > " + myTime2Out;

                // Example: TimeOutPM 17.25 in a band from 17.0 gives 0.25, subtracted from the PM
                // undertime when the flag is set.
                myexcesstime = myTime2Out - dataView[0]["TimeOutFr"].ToString().ecToNumber<decimal>();
                leadDay = dataView[0]["LeadDay"].ToString().ecToBool();
            }

            if (myLatesUnderTime)
            {
                // The same rules as the AM undertime: subtract the excess when ExcessToUndertimePM
                // is set, otherwise copy the band cell.
                if (dataView.Count > 0 && (dataView[0]["ExcessToUndertimePM"].ToString().ecToBool()))
                {
                    grid.Columns["UndertimePM"].Value = dataView[0]["UndertimePM"].ToString().ecToNumber<decimal>() - myexcesstime;

                    if (leadDay)
                        grid.Columns["L_UndertimePM"].Value = dataView[0]["L_UndertimePM"].ToString().ecToNumber<decimal>() - myexcesstime;
                }
                else
                {
                    grid.Columns["UndertimePM"].Value = dataView[0]["UndertimePM"];
                    
                    if (leadDay)
                        grid.Columns["L_UndertimePM"].Value = dataView[0]["L_UndertimePM"];
                }
            }

            // UndertimePMND is written whatever WithLateAndUndertime says.
            if (dataView.Count > 0 && dataView[0]["ExcessToUndertimePMND"].ToString().ecToBool())
            {

                grid.Columns["UndertimePMND"].Value = dataView[0]["UndertimePMND"].ToString().ecToNumber<decimal>() - myexcesstime;

                if (leadDay)
                    grid.Columns["L_UndertimePMND"].Value = dataView[0]["L_UndertimePMND"].ToString().ecToNumber<decimal>() - myexcesstime;
            }
            else
            {

                grid.Columns["UndertimePMND"].Value = dataView[0]["UndertimePMND"];

                if (leadDay)
                    grid.Columns["L_UndertimePMND"].Value = dataView[0]["L_UndertimePMND"];
            }


            // Exceptions from here on, including those raised inside the offset methods, are
            // caught at the end and reported in a message box, so a failure can leave the row
            // partly updated with no exception reaching the caller.
            decimal myexcessOT = 0;
            decimal myexcessOTND = 0;
            try
            {
                // The TimeOut filter is rebuilt because the view may still be filtered on
                // TimeOutPM's band.
                filterString = "TimeShiftID = '" + grid.Columns["TimeShiftID"].Value + "' AND TimeOutFr <= " +
                              myTimeOut + " AND TimeOutTo > " + myTimeOut;
                // The same view object as before; reassigning DefaultView only makes the source
                // explicit.
                dataView = ds.Tables["HoursWorkedComputation"].DefaultView;
                dataView.RowFilter = "";
                dataView.RowFilter = filterString;
                // Re-read from the TimeOut band, discarding the value from the TimeOutPM lookup.
                leadDay = dataView[0]["LeadDay"].ToString().ecToBool();


                // RT is assigned here and then overwritten by one of the two branches below.
                grid.Columns["RT"].Value = dataView[0]["RT"];

                // Recomputed from the TimeOut band, replacing any excess left by the TimeOutPM
                // lookup.
                myexcesstime = myTimeOut - dataView[0]["TimeOutFr"].ToString().ecToNumber<decimal>();

                // ExcessToRT adds the time past the band start: TimeOutFr 17.0, band RT 8 and
                // TimeOut 17.5 give RT 8.5; without the flag RT is the band's raw value.
                if (!dataView[0]["ExcessToRT"].ToString().ecToBool())
                {
                    grid.Columns["RT"].Value = dataView[0]["RT"];
                    if (leadDay)
                        grid.Columns["L_RT"].Value = dataView[0]["L_RT"];
                } 
                else
                {
                    grid.Columns["RT"].Value = dataView[0]["RT"].ToString().ecToNumber<decimal>() + myexcesstime;

                    if (leadDay)
                        grid.Columns["L_RT"].Value = dataView[0]["L_RT"].ToString().ecToNumber<decimal>() + myexcesstime;
                }

                // Hold the lead-day amounts and stay 0 when leadDay is false.
                decimal mOTND = 0;
                decimal mOT = 0;
                // OT and OTND are set only when the row has AutoOT or ApprovedOT; otherwise the
                // existing OT, OTND, L_OT and L_OTND cells are left as they are.
                if (grid.Columns["AutoOT"].Value.ToString().ecToBool() == true ||
                  grid.Columns["ApprovedOT"].Value.ToString().ecToBool() == true)
                {
                    if (dataView[0]["ExcessToOTND"].ToString().ecToBool())
                    {
                        // Example: band OTND 1 with ExcessToOTND and an excess of 0.5 gives 1.5
                        // before the cap.
                        myexcessOTND = dataView[0]["OTND"].ToString().ecToNumber<decimal>() + myexcesstime;

                        if (leadDay)
                            mOTND = dataView[0]["L_OTND"].ToString().ecToNumber<decimal>() + myexcesstime;
                    } 
                    else
                    {
                        myexcessOTND = dataView[0]["OTND"].ToString().ecToNumber<decimal>();

                        if (leadDay)
                            mOTND = dataView[0]["L_OTND"].ToString().ecToNumber<decimal>();
                    } 

                    // A MaxOTApproved of 0 means no cap; otherwise OTND is limited to it. Example:
                    // a cap of 2 and a computed 3 give OTND 2, copied from the MaxOTApproved cell.
                    if (grid.Columns["MaxOTApproved"].Value.ToString().ecToNumber<decimal>() == decimal.Zero ||
                         grid.Columns["MaxOTApproved"].Value.ToString().ecToNumber<decimal>() >= myexcessOTND)
                    {
                        grid.Columns["OTND"].Value = myexcessOTND;
                    } else
                    {
                        grid.Columns["OTND"].Value = grid.Columns["MaxOTApproved"].Value;
                    }

                    // Because mOTND stays 0 on a non-lead day, the second test holds for any cap
                    // of 0 or more and L_OTND is then written as 0. On a lead day, a zero cap or a
                    // cap not below mOTND keeps mOTND; otherwise the cap is copied.
                    if ((leadDay && grid.Columns["MaxOTApproved"].Value.ToString().ecToNumber<decimal>() == decimal.Zero) ||
                         grid.Columns["MaxOTApproved"].Value.ToString().ecToNumber<decimal>() >= mOTND)
                    {
                        grid.Columns["L_OTND"].Value = mOTND;
                    } else
                        if (leadDay)
                            grid.Columns["L_OTND"].Value = grid.Columns["MaxOTApproved"].Value;

                     
                    // OT mirrors OTND: the band value, plus the excess when ExcessToOT is set.
                    if (dataView[0]["ExcessToOT"].ToString().ecToBool())
                    {
                        myexcessOT = dataView[0]["OT"].ToString().ecToNumber<decimal>() + myexcesstime;

                        if (leadDay)
                            mOT = dataView[0]["L_OT"].ToString().ecToNumber<decimal>() + myexcesstime;
                    } 
                    else
                    {
                        myexcessOT = dataView[0]["OT"].ToString().ecToNumber<decimal>();

                        if (leadDay)
                            mOT = dataView[0]["L_OT"].ToString().ecToNumber<decimal>();
                    }
                    // The cap covers OT plus the band's OTND, not the capped OTND cell. Example:
                    // cap 4, OT 3 and band OTND 2 exceed it, so OT becomes 4 minus the OTND cell
                    // (2 after capping), which is 2.
                    if (grid.Columns["MaxOTApproved"].Value.ToString().ecToNumber<decimal>() == decimal.Zero ||
                         grid.Columns["MaxOTApproved"].Value.ToString().ecToNumber<decimal>() >= (myexcessOT + dataView[0]["OTND"].ToString().ecToNumber<decimal>()))
                    {
                        // Within the cap, OT and L_OT keep their computed values.
                        grid.Columns["OT"].Value = myexcessOT;
                        if (leadDay)
                            grid.Columns["L_OT"].Value = mOT;
                    } 
                    else
                    {
                        // OT gets the part of the cap left after OTND; the lead-day value does the
                        // same with L_OTND.
                        grid.Columns["OT"].Value = grid.Columns["MaxOTApproved"].Value.ToString().ecToNumber<decimal>() -
                                                   grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>();
                        if (leadDay)
                            grid.Columns["L_OT"].Value = grid.Columns["MaxOTApproved"].Value.ToString().ecToNumber<decimal>() -
                                                         grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>();
                    }


                    // With a TimeInOT distinct from TimeOut, the OT, OTND and UndertimePM amounts
                    // the band table gives at TimeInOT are taken off the totals just written, and
                    // any undertime left over goes into OT. The view is switched to TimeInOT's
                    // band for this block and restored to the TimeOut band at its end.
                    if (timeIn3Len > 0 && (myTimeIn3 != myTimeOut))
                    {
                        decimal myexcessOTND2 = 0, L_OTND = 0;
                        decimal myexcessOT2 = 0, L_OT = 0;

                        dataView.RowFilter = "";
                        // The TimeInOT hours are matched against the band table's TimeOut ranges,
                        // the same ranges used for TimeOut.
                        dataView.RowFilter = "TimeShiftID = '" + grid.Columns["TimeShiftID"].Value + "' AND TimeOutFr <= " + myTimeIn3 + " AND TimeOutTo > " + myTimeIn3;

                        // myexcesstime now measures from the TimeInOT band and keeps that value
                        // after this block, so the ND computed below uses it.
                        myexcesstime = myTimeIn3 - dataView[0]["TimeOutFr"].ToString().ecToNumber<decimal>();
                        leadDay = dataView[0]["LeadDay"].ToString().ecToBool();

                        // OTND at TimeInOT, with the excess added when the band's ExcessToOTND is
                        // set; L_OTND is the lead-day counterpart.
                        if (dataView[0]["ExcessToOTND"].ToString().ecToBool())
                        {
                            myexcessOTND2 = dataView[0]["OTND"].ToString().ecToNumber<decimal>() + myexcesstime;

                            if (leadDay)
                                L_OTND = dataView[0]["L_OTND"].ToString().ecToNumber<decimal>() + myexcesstime;
                        }
                        else
                        {
                            myexcessOTND2 = dataView[0]["OTND"].ToString().ecToNumber<decimal>();
                            
                            if (leadDay)
                                L_OTND = dataView[0]["L_OTND"].ToString().ecToNumber<decimal>();
                        }

                        // Subtracts only when both the TimeInOT amount and the current OTND are
                        // positive; otherwise OTND stays as computed above.
                        if (myexcessOTND2 > decimal.Zero &&
                            grid.Columns["OTND"].Value != null &&
                            grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>() > decimal.Zero)
                        {
                            // Uncapped, or a cap not below the TimeInOT amount: the amount is
                            // subtracted directly. Example: OTND 3 and 1 at TimeInOT give 2.
                            if (grid.Columns["MaxOTApproved"].Value.ToString().ecToNumber<decimal>() == decimal.Zero ||
                                grid.Columns["MaxOTApproved"].Value.ToString().ecToNumber<decimal>() >= myexcessOTND2)
                            {
                                // On a lead day L_OTND loses the lead-day amount measured at
                                // TimeInOT.
                                grid.Columns["OTND"].Value = grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>() - myexcessOTND2;
                                
                                if (leadDay)
                                    grid.Columns["L_OTND"].Value = grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() - L_OTND;
                            }
                            else
                            {
                                // When the cap is below the TimeInOT amount, the cap itself is
                                // subtracted if OTND reaches it; otherwise OTND and L_OTND are
                                // both zeroed, L_OTND even on a non-lead day.
                                if (grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>() >=
                                    grid.Columns["MaxOTApproved"].Value.ToString().ecToNumber<decimal>())
                                {
                                    grid.Columns["OTND"].Value = grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>()
                                                                 - grid.Columns["MaxOTApproved"].Value.ToString().ecToNumber<decimal>();
                                    if (leadDay)
                                        grid.Columns["L_OTND"].Value = grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>()
                                                                       - grid.Columns["MaxOTApproved"].Value.ToString().ecToNumber<decimal>();
                                }
                                else
                                {
                                    grid.Columns["OTND"].Value = 0;
                                    grid.Columns["L_OTND"].Value = 0;
                                }
                            }
                        }


                        // The same steps for OT at TimeInOT.
                        if (dataView[0]["ExcessToOT"].ToString().ecToBool())
                        {
                            myexcessOT2 = dataView[0]["OT"].ToString().ecToNumber<decimal>() + myexcesstime;

                            if (leadDay)
                                L_OT = dataView[0]["L_OT"].ToString().ecToNumber<decimal>() + myexcesstime;
                        } 
                        else
                        {
                            myexcessOT2 = dataView[0]["OT"].ToString().ecToNumber<decimal>();

                            if (leadDay)
                                L_OT = dataView[0]["L_OT"].ToString().ecToNumber<decimal>();
                        }

                        if (myexcessOT2 > decimal.Zero &&
                            grid.Columns["OT"].Value != null &&
                            grid.Columns["OT"].Value.ToString().ecToNumber<decimal>() > decimal.Zero)
                        {
                            if (grid.Columns["MaxOTApproved"].Value.ToString().ecToNumber<decimal>() == decimal.Zero ||
                                grid.Columns["MaxOTApproved"].Value.ToString().ecToNumber<decimal>() >= myexcessOT2)
                            {
                                // Example: OT 3 and 1 at TimeInOT with no cap leave OT 2.
                                grid.Columns["OT"].Value = grid.Columns["OT"].Value.ToString().ecToNumber<decimal>() - myexcessOT2;

                                if (leadDay)
                                    grid.Columns["L_OT"].Value = grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() - L_OT;
                            }
                            else
                            {
                                // With a cap below the TimeInOT amount, OT and, on a lead day,
                                // L_OT each lose the cap, or drop to 0 if they are smaller than
                                // it.
                                if (grid.Columns["OT"].Value.ToString().ecToNumber<decimal>() >= grid.Columns["MaxOTApproved"].Value.ToString().ecToNumber<decimal>())
                                    grid.Columns["OT"].Value = grid.Columns["OT"].Value.ToString().ecToNumber<decimal>()
                                                               - grid.Columns["MaxOTApproved"].Value.ToString().ecToNumber<decimal>();
                                else
                                    grid.Columns["OT"].Value = 0;

                                if (leadDay)
                                {
                                    if (grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() >= grid.Columns["MaxOTApproved"].Value.ToString().ecToNumber<decimal>())
                                        grid.Columns["L_OT"].Value = grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>()
                                                                     - grid.Columns["MaxOTApproved"].Value.ToString().ecToNumber<decimal>();
                                    else
                                        grid.Columns["L_OT"].Value = 0;
                                }
                            }
                        }

                        // The UndertimePM the band gives at TimeInOT, reduced by the excess when
                        // ExcessToUndertimePM is set, is consumed against the row's UndertimePM.
                        decimal myexcessUMND2 = 0;

                        if (dataView.Count > 0 && dataView[0]["ExcessToUndertimePM"].ToString().ecToBool())
                            myexcessUMND2 = (dataView[0]["UndertimePM"].ToString().ecToNumber<decimal>() - myexcesstime);
                        else
                            myexcessUMND2 = (dataView[0]["UndertimePM"].ToString().ecToNumber<decimal>());

                        // Example: UndertimePM 1.0 against 1.5 at TimeInOT sets UndertimePM to 0
                        // and leaves 0.5 over; UndertimePM 2.0 against 1.5 leaves 0.5 undertime
                        // and nothing over. When UndertimePM is 0 or less the whole amount stays
                        // over.
                        if (grid.Columns["UndertimePM"].Value != null &&
                            grid.Columns["UndertimePM"].Value.ToString().ecToNumber<decimal>() > decimal.Zero)
                        {
                            if (grid.Columns["UndertimePM"].Value.ToString().ecToNumber<decimal>() >= myexcessUMND2)
                            {
                                // Fully covered, so nothing is carried to OT.
                                grid.Columns["UndertimePM"].Value = grid.Columns["UndertimePM"].Value.ToString().ecToNumber<decimal>() - myexcessUMND2;
                                myexcessUMND2 = 0;
                            }
                            else
                            {
                                // UndertimePM is used up and only the amount beyond it carries
                                // forward.
                                myexcessUMND2 = myexcessUMND2 - grid.Columns["UndertimePM"].Value.ToString().ecToNumber<decimal>();
                                grid.Columns["UndertimePM"].Value = 0;
                            }

                        }
                       
                        // Any amount still left is added to OT, not OTND, and L_OT is not changed.
                        if (myexcessUMND2 > decimal.Zero)
                            grid.Columns["OT"].Value = grid.Columns["OT"].Value.ToString().ecToNumber<decimal>() + myexcessUMND2;

                        // Restores the TimeOut band so ND below comes from it; leadDay is re-read,
                        // but myexcesstime is not.
                        dataView.RowFilter = filterString;
                        leadDay = dataView[0]["LeadDay"].ToString().ecToBool();

                    }

                }

                // ND comes from the TimeOut band, plus myexcesstime when ExcessToND is set; it is
                // computed even when neither AutoOT nor ApprovedOT is set.
                if (dataView[0]["ExcessToND"].ToString().ecToBool())
                {

                    // Example: band ND 2 with an excess of 0.5 gives ND 2.5; the lead-day ND gets
                    // the same excess.
                    grid.Columns["ND"].Value = dataView[0]["ND"].ToString().ecToNumber<decimal>() + myexcesstime;

                    if (leadDay)
                        grid.Columns["L_ND"].Value = dataView[0]["L_ND"].ToString().ecToNumber<decimal>() + myexcesstime;
                } else
                {
                    // Raw copy when ExcessToND is off.
                    grid.Columns["ND"].Value = dataView[0]["ND"];

                    if (leadDay)
                        grid.Columns["L_ND"].Value = dataView[0]["L_ND"];
                }


                // Offset Late/Undertime 
                if ((grid.Columns["UndertimeAM"].Value != null && grid.Columns["UndertimeAM"].Value.ToString().ecToNumber<decimal>() > decimal.Zero ||
                    (grid.Columns["UndertimeAMND"].Value != null && grid.Columns["UndertimeAMND"].Value.ToString().ecToNumber<decimal>() > decimal.Zero) ||
                    (grid.Columns["UndertimePM"].Value != null && grid.Columns["UndertimePM"].Value.ToString().ecToNumber<decimal>() > decimal.Zero) ||
                    (grid.Columns["UndertimePMND"].Value != null && grid.Columns["UndertimePMND"].Value.ToString().ecToNumber<decimal>() > decimal.Zero) ||
                    (grid.Columns["LatesAM"].Value != null && grid.Columns["LatesAM"].Value.ToString().ecToNumber<decimal>() > decimal.Zero) ||
                    (grid.Columns["LatesAMND"].Value != null && grid.Columns["LatesAMND"].Value.ToString().ecToNumber<decimal>() > decimal.Zero) ||
                    (grid.Columns["LatesPM"].Value != null && grid.Columns["LatesPM"].Value.ToString().ecToNumber<decimal>() > decimal.Zero) ||
                    (grid.Columns["LatesPMND"].Value != null && grid.Columns["LatesPMND"].Value.ToString().ecToNumber<decimal>() > decimal.Zero)))
                {
                    // Holidays, rest days and special days offset lates and undertime against
                    // every bucket; other days use the row's four Offset flags. The offset runs
                    // only when at least one of the eight late or undertime cells is positive.
                    if (myHoliday | myRestday | myIsSpecialDay)
                        OffsetLatesAndUndertime(grid, true, true, true, true);
                    else
                        OffsetLatesAndUndertime(grid, grid.Columns["OffsetLatesToRT"].Value.ToString().ecToBool(),
                                                      grid.Columns["OffsetLatesToOT"].Value.ToString().ecToBool(),
                                                      grid.Columns["OffsetUndertimeToRT"].Value.ToString().ecToBool(),
                                                      grid.Columns["OffsetUndertimeToOT"].Value.ToString().ecToBool());
                }
            }
            catch (Exception ex) { ecFunction.MessageBoxOnTop("Unable to complete the computation: " + ex.Message, "Hours Worked Computation"); }

        }

        /// <summary>
        /// Lets the remaining lates and undertime consume the row's RT, OT, OTND and ND in a fixed
        /// order: UndertimePMND, UndertimeAMND, UndertimePM, UndertimeAM, LatesAMND, LatesPMND,
        /// LatesAM, LatesPM. Each deficit draws on buckets in turn, lowering the bucket and itself
        /// until one reaches 0, and the remainder is written back, so earlier deficits get first
        /// claim. The ToOT flags open OT and OTND, plus ND for the ND deficits; the ToRT flags open
        /// RT.
        /// </summary>
        private static void OffsetLatesAndUndertime(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid, bool offsetLateToRT,
                                            bool offsetLateToOT, bool offsetUndertimeToRT, bool offsetUndertimeToOT)
        {
            // Every value stays 0 when WithLateAndUndertime is off, so the blocks below then
            // change nothing, although the lead-day step still runs and re-aligns the L_ columns.
            decimal myUndertimeAM = 0;
            if (grid.Columns["WithLateAndUndertime"].Value.ToString().ecToBool() && grid.Columns["UndertimeAM"].Value != null)
                myUndertimeAM = grid.Columns["UndertimeAM"].Value.ToString().ecToNumber<decimal>();

            decimal myUndertimePM = 0;
            if (grid.Columns["WithLateAndUndertime"].Value.ToString().ecToBool() && grid.Columns["UndertimePM"].Value != null)
                myUndertimePM = grid.Columns["UndertimePM"].Value.ToString().ecToNumber<decimal>();

            decimal myUndertimeAMND = 0;
            if (grid.Columns["WithLateAndUndertime"].Value.ToString().ecToBool() && grid.Columns["UndertimeAMND"].Value != null)
                myUndertimeAMND = grid.Columns["UndertimeAMND"].Value.ToString().ecToNumber<decimal>();

            decimal myUndertimePMND = 0;
            if (grid.Columns["WithLateAndUndertime"].Value.ToString().ecToBool() && grid.Columns["UndertimePMND"].Value != null)
                myUndertimePMND = grid.Columns["UndertimePMND"].Value.ToString().ecToNumber<decimal>();

            decimal myLatesAMND = 0;
            if (grid.Columns["WithLateAndUndertime"].Value.ToString().ecToBool() && grid.Columns["LatesAMND"].Value != null)
                myLatesAMND = grid.Columns["LatesAMND"].Value.ToString().ecToNumber<decimal>();

            decimal myLatesPMND = 0;
            if (grid.Columns["WithLateAndUndertime"].Value.ToString().ecToBool() && grid.Columns["LatesPMND"].Value != null)
                myLatesPMND = grid.Columns["LatesPMND"].Value.ToString().ecToNumber<decimal>();

            decimal myLatesAM = 0;
            if (grid.Columns["WithLateAndUndertime"].Value.ToString().ecToBool() && grid.Columns["LatesAM"].Value != null)
                myLatesAM = grid.Columns["LatesAM"].Value.ToString().ecToNumber<decimal>();

            decimal myLatesPM = 0;
            if (grid.Columns["WithLateAndUndertime"].Value.ToString().ecToBool() && grid.Columns["LatesPM"].Value != null)
                myLatesPM = grid.Columns["LatesPM"].Value.ToString().ecToNumber<decimal>();

            // UndertimePMND first: with the undertime OT flag it draws on OTND, then ND, then OT,
            // and with the RT flag on RT. Whatever an ND deficit takes is also taken off the plain
            // UndertimePM, floored at 0. Example: UndertimePMND 0.5, UndertimePM 1.0 and OTND 2
            // leave OTND 1.5, UndertimePMND 0 and UndertimePM 0.5.
            if (myUndertimePMND > decimal.Zero)
            {
                // Tracks what is still uncovered after ND; ND lowers only this tracker, not
                // myUndertimePMND, so OT and RT are still charged the full amount. Example:
                // UndertimePMND 1, OTND 0, ND 2 and OT 3 leave ND 1 and OT 2, and 0 is written.
                decimal myOffsetUndertimePMND = myUndertimePMND;

                if (offsetUndertimeToOT)
                {
                    if (grid.Columns["OTND"].Value != null &&
                        grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>() > decimal.Zero)
                    {
                        if (grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>() >= myUndertimePMND)
                        {
                            // OTND alone covers the deficit, so the deficit is cleared and the
                            // plain UndertimePM shrinks by the same amount.
                            grid.Columns["OTND"].Value = grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>() - myUndertimePMND;

                            if (myUndertimePM > myUndertimePMND)
                                myUndertimePM = myUndertimePM - myUndertimePMND;
                            else
                                myUndertimePM = 0;

                            myUndertimePMND = 0;
                        }
                        else
                        {
                            // OTND is smaller: it is used up, and its full amount comes off both
                            // the ND deficit and the plain UndertimePM.
                            if (myUndertimePM > grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>())
                                myUndertimePM = myUndertimePM - grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>();
                            else
                                myUndertimePM = 0;
                            myUndertimePMND = myUndertimePMND - grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>();
                            // Zeroed only after the subtractions above have read the cell; moving
                            // this assignment earlier would make them subtract 0.
                            grid.Columns["OTND"].Value = 0;
                        }
                    }

                    // The tracker restarts from what OTND left uncovered.
                    myOffsetUndertimePMND = myUndertimePMND;

                    if (myUndertimePMND > decimal.Zero &&
                        grid.Columns["ND"].Value != null &&
                        grid.Columns["ND"].Value.ToString().ecToNumber<decimal>() > decimal.Zero)
                    {
                        if (grid.Columns["ND"].Value.ToString().ecToNumber<decimal>() >= myUndertimePMND)
                        {
                            // ND covers the rest, so only the tracker is cleared.
                            grid.Columns["ND"].Value = grid.Columns["ND"].Value.ToString().ecToNumber<decimal>() - myUndertimePMND;
                            myOffsetUndertimePMND = 0;
                        }
                        else
                        {
                            // ND falls short: the tracker keeps the gap and ND is emptied.
                            myOffsetUndertimePMND = myUndertimePMND - grid.Columns["ND"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["ND"].Value = 0;
                        }
                    }

                    if (myUndertimePMND > decimal.Zero &&
                        grid.Columns["OT"].Value != null &&
                        grid.Columns["OT"].Value.ToString().ecToNumber<decimal>() > decimal.Zero)
                    {
                        if (grid.Columns["OT"].Value.ToString().ecToNumber<decimal>() >= myUndertimePMND)
                        {
                            // OT covers the deficit, clearing both the remainder and the tracker.
                            grid.Columns["OT"].Value = grid.Columns["OT"].Value.ToString().ecToNumber<decimal>() - myUndertimePMND;

                            if (myUndertimePM > myUndertimePMND)
                                myUndertimePM = myUndertimePM - myUndertimePMND;
                            else
                                myUndertimePM = 0;

                            myUndertimePMND = 0;
                            myOffsetUndertimePMND = 0;
                        }
                        else
                        {
                            if (myUndertimePM > grid.Columns["OT"].Value.ToString().ecToNumber<decimal>())
                                myUndertimePM = myUndertimePM - grid.Columns["OT"].Value.ToString().ecToNumber<decimal>();
                            else
                                myUndertimePM = 0;

                            myUndertimePMND = myUndertimePMND - grid.Columns["OT"].Value.ToString().ecToNumber<decimal>();
                            // The tracker is lowered by OT too, and can go below 0 when ND already
                            // covered part of the deficit.
                            myOffsetUndertimePMND = myOffsetUndertimePMND - grid.Columns["OT"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["OT"].Value = 0;
                        }
                    }
                }


                // RT absorbs only what OTND and OT left in myUndertimePMND, whether or not the OT
                // flag was set.
                if (offsetUndertimeToRT && myUndertimePMND > decimal.Zero &&
                grid.Columns["RT"].Value != null &&
                grid.Columns["RT"].Value.ToString().ecToNumber<decimal>() > decimal.Zero)
                {
                    if (grid.Columns["RT"].Value.ToString().ecToNumber<decimal>() >= myUndertimePMND)
                    {
                        // RT covers the rest; the plain UndertimePM drops by the same amount,
                        // floored at 0.
                        grid.Columns["RT"].Value = grid.Columns["RT"].Value.ToString().ecToNumber<decimal>() - myUndertimePMND;

                        if (myUndertimePM > myUndertimePMND)
                            myUndertimePM = myUndertimePM - myUndertimePMND;
                        else
                            myUndertimePM = 0;


                        myUndertimePMND = 0;
                        myOffsetUndertimePMND = 0;
                    }
                    else
                    {
                        if (myUndertimePM > grid.Columns["RT"].Value.ToString().ecToNumber<decimal>())
                            myUndertimePM = myUndertimePM - grid.Columns["RT"].Value.ToString().ecToNumber<decimal>();
                        else
                            myUndertimePM = 0;
                        myUndertimePMND = myUndertimePMND - grid.Columns["RT"].Value.ToString().ecToNumber<decimal>();
                        myOffsetUndertimePMND = myOffsetUndertimePMND - grid.Columns["RT"].Value.ToString().ecToNumber<decimal>();
                        // RT is emptied after its value has been taken off both the remainder and
                        // the tracker.
                        grid.Columns["RT"].Value = 0;
                    }
                }

                // A negative remainder is written as 0; otherwise the smaller of remainder and
                // tracker is written, so an amount ND absorbed counts as covered.
                if (myUndertimePMND < decimal.Zero)
                    myUndertimePMND = 0;
                else
                if (myOffsetUndertimePMND < myUndertimePMND)
                    myUndertimePMND = myOffsetUndertimePMND;
                grid.Columns["UndertimePMND"].Value = myUndertimePMND;

                // UndertimePM is written as reduced by the ND deficit; the plain UndertimePM block
                // below may reduce it further.
                if (myUndertimePM < decimal.Zero)
                    myUndertimePM = 0;
                grid.Columns["UndertimePM"].Value = myUndertimePM;

            }

            // The same sequence for UndertimeAMND, except that each bucket test accepts a bucket
            // of 0 and the tracker minimum is applied even after a negative remainder has been
            // clamped to 0.
            if (myUndertimeAMND > decimal.Zero)
            {
                decimal myOffsetUndertimeAMND = myUndertimeAMND;

                if (offsetUndertimeToOT)
                {
                    if (grid.Columns["OTND"].Value != null &&
                        grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                    {
                        if (grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>() >= myUndertimeAMND)
                        {
                            grid.Columns["OTND"].Value = grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>() - myUndertimeAMND;

                            if (myUndertimeAM > myUndertimeAMND)
                                myUndertimeAM = myUndertimeAM - myUndertimeAMND;
                            else
                                myUndertimeAM = 0;

                            myUndertimeAMND = 0;
                        }
                        else
                        {
                            if (myUndertimeAM > grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>())
                                myUndertimeAM = myUndertimeAM - grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>();
                            else
                                myUndertimeAM = 0;
                            myUndertimeAMND = myUndertimeAMND - grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["OTND"].Value = 0;
                        }
                    }

                    myOffsetUndertimeAMND = myUndertimeAMND;

                    if (myUndertimeAMND > decimal.Zero &&
                        grid.Columns["ND"].Value != null &&
                        grid.Columns["ND"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                    {
                        if (grid.Columns["ND"].Value.ToString().ecToNumber<decimal>() >= myUndertimeAMND)
                        {
                            grid.Columns["ND"].Value = grid.Columns["ND"].Value.ToString().ecToNumber<decimal>() - myUndertimeAMND;
                            myOffsetUndertimeAMND = 0;
                        }
                        else
                        {
                            myOffsetUndertimeAMND = myUndertimeAMND - grid.Columns["ND"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["ND"].Value = 0;
                        }
                    }

                    if (myUndertimeAMND > decimal.Zero &&
                        grid.Columns["OT"].Value != null &&
                        grid.Columns["OT"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                    {
                        if (grid.Columns["OT"].Value.ToString().ecToNumber<decimal>() >= myUndertimeAMND)
                        {
                            grid.Columns["OT"].Value = grid.Columns["OT"].Value.ToString().ecToNumber<decimal>() - myUndertimeAMND;

                            if (myUndertimeAM > myUndertimeAMND)
                                myUndertimeAM = myUndertimeAM - myUndertimeAMND;
                            else
                                myUndertimeAM = 0;

                            myUndertimeAMND = 0;
                            myOffsetUndertimeAMND = 0;
                        }
                        else
                        {
                            if (myUndertimeAM > grid.Columns["OT"].Value.ToString().ecToNumber<decimal>())
                                myUndertimeAM = myUndertimeAM - grid.Columns["OT"].Value.ToString().ecToNumber<decimal>();
                            else
                                myUndertimeAM = 0;
                            myUndertimeAMND = myUndertimeAMND - grid.Columns["OT"].Value.ToString().ecToNumber<decimal>();
                            myOffsetUndertimeAMND = myOffsetUndertimeAMND - grid.Columns["OT"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["OT"].Value = 0;
                        }
                    }
                }

                if (offsetUndertimeToRT && myUndertimeAMND > decimal.Zero &&
                    grid.Columns["RT"].Value != null &&
                    grid.Columns["RT"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                {
                    if (grid.Columns["RT"].Value.ToString().ecToNumber<decimal>() >= myUndertimeAMND)
                    {
                        grid.Columns["RT"].Value = grid.Columns["RT"].Value.ToString().ecToNumber<decimal>() - myUndertimeAMND;

                        if (myUndertimeAM > myUndertimeAMND)
                            myUndertimeAM = myUndertimeAM - myUndertimeAMND;
                        else
                            myUndertimeAM = 0;
                        myUndertimeAMND = 0;
                        myOffsetUndertimeAMND = 0;
                    }
                    else
                    {
                        if (myUndertimeAM > grid.Columns["RT"].Value.ToString().ecToNumber<decimal>())
                            myUndertimeAM = myUndertimeAM - grid.Columns["RT"].Value.ToString().ecToNumber<decimal>();
                        else
                            myUndertimeAM = 0;

                        myUndertimeAMND = myUndertimeAMND - grid.Columns["RT"].Value.ToString().ecToNumber<decimal>();
                        myOffsetUndertimeAMND = myOffsetUndertimeAMND - grid.Columns["RT"].Value.ToString().ecToNumber<decimal>();
                        grid.Columns["RT"].Value = 0;
                    }
                }

                if (myUndertimeAMND < decimal.Zero)
                    myUndertimeAMND = 0;
                if (myOffsetUndertimeAMND < myUndertimeAMND)
                    myUndertimeAMND = myOffsetUndertimeAMND;

                grid.Columns["UndertimeAMND"].Value = myUndertimeAMND;

                if (myUndertimeAM < decimal.Zero)
                    myUndertimeAM = 0;
                grid.Columns["UndertimeAM"].Value = myUndertimeAM;

            }

            // Plain PM undertime takes OT first, then OTND, and what it takes from OTND moves into
            // ND. Example: UndertimePM 1, OT 0.25 and OTND 2 leave OT 0, OTND 1.25 and ND raised
            // by 0.75, with no undertime left.
            if (myUndertimePM > decimal.Zero)
            {
                if (offsetUndertimeToOT)
                {
                    if (myUndertimePM > decimal.Zero &&
                        grid.Columns["OT"].Value != null &&
                        grid.Columns["OT"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                    {
                        if (grid.Columns["OT"].Value.ToString().ecToNumber<decimal>() >= myUndertimePM)
                        {
                            grid.Columns["OT"].Value = grid.Columns["OT"].Value.ToString().ecToNumber<decimal>() - myUndertimePM;
                            myUndertimePM = 0;
                        }
                        else
                        {
                            myUndertimePM = myUndertimePM - grid.Columns["OT"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["OT"].Value = 0;
                        }
                    }

                    if (myUndertimePM > decimal.Zero &&
                        grid.Columns["OTND"].Value != null &&
                        grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                    {
                        if (grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>() >= myUndertimePM)
                        {
                            grid.Columns["OTND"].Value = grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>() - myUndertimePM;
                            // The absorbed hours move from OTND into ND, so ND grows while OTND
                            // shrinks.
                            grid.Columns["ND"].Value = grid.Columns["ND"].Value.ToString().ecToNumber<decimal>() + myUndertimePM;
                            myUndertimePM = 0;
                        }
                        else
                        {
                            myUndertimePM = myUndertimePM - grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>();
                            // ND is raised before OTND is zeroed, since the addition reads the
                            // OTND cell.
                            grid.Columns["ND"].Value = grid.Columns["ND"].Value.ToString().ecToNumber<decimal>() + grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["OTND"].Value = 0;
                        }

                    }
                }

                // RT absorbs any undertime that OT and OTND could not, when the RT flag is set.
                if (offsetUndertimeToRT && myUndertimePM > decimal.Zero &&
                    grid.Columns["RT"].Value != null &&
                    grid.Columns["RT"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                {
                    if (grid.Columns["RT"].Value.ToString().ecToNumber<decimal>() >= myUndertimePM)
                    {
                        grid.Columns["RT"].Value = grid.Columns["RT"].Value.ToString().ecToNumber<decimal>() - myUndertimePM;
                        myUndertimePM = 0;
                    }
                    else
                    {
                        myUndertimePM = myUndertimePM - grid.Columns["RT"].Value.ToString().ecToNumber<decimal>();
                        grid.Columns["RT"].Value = 0;
                    }
                }
                if (myUndertimePM < decimal.Zero)
                    myUndertimePM = 0;

                grid.Columns["UndertimePM"].Value = myUndertimePM;
            }

            // Plain AM undertime follows the same path as PM: OT, then OTND moved into ND, then
            // RT.
            if (myUndertimeAM > decimal.Zero)
            {
                if (offsetUndertimeToOT)
                {
                    if (grid.Columns["OT"].Value != null &&
                        grid.Columns["OT"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                    {

                        if (myUndertimeAM > decimal.Zero &&
                            grid.Columns["OT"].Value != null &&
                            grid.Columns["OT"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                        {
                            if (grid.Columns["OT"].Value.ToString().ecToNumber<decimal>() >= myUndertimeAM)
                            {
                                grid.Columns["OT"].Value = grid.Columns["OT"].Value.ToString().ecToNumber<decimal>() - myUndertimeAM;
                                myUndertimeAM = 0;
                            }
                            else
                            {
                                myUndertimeAM = myUndertimeAM - grid.Columns["OT"].Value.ToString().ecToNumber<decimal>();
                                grid.Columns["OT"].Value = 0;
                            }
                        }
                    }

                    if (myUndertimeAM > decimal.Zero &&
                        grid.Columns["OTND"].Value != null &&
                        grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                    {
                        if (grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>() >= myUndertimeAM)
                        {
                            grid.Columns["OTND"].Value = grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>() - myUndertimeAM;
                            grid.Columns["ND"].Value = grid.Columns["ND"].Value.ToString().ecToNumber<decimal>() + myUndertimeAM;
                            myUndertimeAM = 0;
                        }
                        else
                        {
                            myUndertimeAM = myUndertimeAM - grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["ND"].Value = grid.Columns["ND"].Value.ToString().ecToNumber<decimal>() + grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["OTND"].Value = 0;
                        }

                    }
                }

                if (offsetUndertimeToRT && myUndertimeAM > decimal.Zero &&
                    grid.Columns["RT"].Value != null &&
                    grid.Columns["RT"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                {
                    if (grid.Columns["RT"].Value.ToString().ecToNumber<decimal>() >= myUndertimeAM)
                    {
                        grid.Columns["RT"].Value = grid.Columns["RT"].Value.ToString().ecToNumber<decimal>() - myUndertimeAM;
                        myUndertimeAM = 0;
                    }
                    else
                    {
                        myUndertimeAM = myUndertimeAM - grid.Columns["RT"].Value.ToString().ecToNumber<decimal>();
                        grid.Columns["RT"].Value = 0;
                    }
                }
                if (myUndertimeAM < decimal.Zero)
                    myUndertimeAM = 0;

                grid.Columns["undertimeAM"].Value = myUndertimeAM;
            }

            // LatesAMND draws on OTND, ND and OT under the late OT flag and on RT under the late
            // RT flag. Unlike the undertime and PM cases, ND is reduced without lowering
            // myLatesAMND or keeping a tracker, so OT may then be charged the same amount again.
            if (myLatesAMND > decimal.Zero)
            {
                if (offsetLateToOT)
                {
                    if (grid.Columns["OTND"].Value != null &&
                        grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                    {
                        if (grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>() >= myLatesAMND)
                        {
                            grid.Columns["OTND"].Value = grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>() - myLatesAMND;

                            if (myLatesAM > myLatesAMND)
                                myLatesAM = myLatesAM - myLatesAMND;
                            else
                                myLatesAM = 0;

                            myLatesAMND = 0;
                        }
                        else
                        {
                            if (myLatesAM > grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>())
                                myLatesAM = myLatesAM - grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>();
                            else
                                myLatesAM = 0;

                            myLatesAMND = myLatesAMND - grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["OTND"].Value = 0;
                        }
                    }

                    if (myLatesAMND > decimal.Zero &&
                        grid.Columns["ND"].Value != null &&
                        grid.Columns["ND"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                    {
                        if (grid.Columns["ND"].Value.ToString().ecToNumber<decimal>() >= myLatesAMND)
                        {
                            grid.Columns["ND"].Value = grid.Columns["ND"].Value.ToString().ecToNumber<decimal>() - myLatesAMND;
                        }
                        else
                        {
                            // ND is emptied, but myLatesAMND keeps its full value for the OT and
                            // RT steps.
                            grid.Columns["ND"].Value = 0;
                        }
                    }

                    if (myLatesAMND > decimal.Zero &&
                        grid.Columns["OT"].Value != null &&
                        grid.Columns["OT"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                    {
                        if (grid.Columns["OT"].Value.ToString().ecToNumber<decimal>() >= myLatesAMND)
                        {
                            grid.Columns["OT"].Value = grid.Columns["OT"].Value.ToString().ecToNumber<decimal>() - myLatesAMND;

                            if (myLatesAM > myLatesAMND)
                                myLatesAM = myLatesAM - myLatesAMND;
                            else
                                myLatesAM = 0;

                            myLatesAMND = 0;
                        }
                        else
                        {
                            if (myLatesAM > grid.Columns["OT"].Value.ToString().ecToNumber<decimal>())
                                myLatesAM = myLatesAM - grid.Columns["OT"].Value.ToString().ecToNumber<decimal>();
                            else
                                myLatesAM = 0;

                            myLatesAMND = myLatesAMND - grid.Columns["OT"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["OT"].Value = 0;
                        }
                    }
                }

                if (offsetLateToRT && myLatesAMND > decimal.Zero &&
                    grid.Columns["RT"].Value != null &&
                    grid.Columns["RT"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                {
                    if (grid.Columns["RT"].Value.ToString().ecToNumber<decimal>() >= myLatesAMND)
                    {
                        grid.Columns["RT"].Value = grid.Columns["RT"].Value.ToString().ecToNumber<decimal>() - myLatesAMND;

                        if (myLatesAM > myLatesAMND)
                            myLatesAM = myLatesAM - myLatesAMND;
                        else
                            myLatesAM = 0;

                        myLatesAMND = 0;
                    }
                    else
                    {
                        if (myLatesAM > grid.Columns["RT"].Value.ToString().ecToNumber<decimal>())
                            myLatesAM = myLatesAM - grid.Columns["RT"].Value.ToString().ecToNumber<decimal>();
                        else
                            myLatesAM = 0;
                        myLatesAMND = myLatesAMND - grid.Columns["RT"].Value.ToString().ecToNumber<decimal>();
                        grid.Columns["RT"].Value = 0;

                    }
                }

                // The remainder, clamped at 0, goes to latesAMND, and the plain late, reduced in
                // step, to latesAM.
                if (myLatesAMND < decimal.Zero)
                    myLatesAMND = 0;
                grid.Columns["latesAMND"].Value = myLatesAMND;

                if (myLatesAM < decimal.Zero)
                    myLatesAM = 0;
                grid.Columns["latesAM"].Value = myLatesAM;
            }

            // LatesPMND mirrors the UndertimePMND handling, tracker included: OTND, then ND
            // lowering only the tracker, then OT, then RT, with the tracker minimum applied after
            // the clamp.
            if (myLatesPMND > decimal.Zero)
            {
                decimal myOffsetLatesPMND = myLatesPMND;

                if (offsetLateToOT && myLatesPMND > decimal.Zero)
                {
                    if (grid.Columns["OTND"].Value != null &&
                        grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                    {
                        if (grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>() >= myLatesPMND)
                        {
                            grid.Columns["OTND"].Value = grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>() - myLatesPMND;

                            if (myLatesPM > myLatesPMND)
                                myLatesPM = myLatesPM - myLatesPMND;
                            else
                                myLatesPM = 0;

                            myLatesPMND = 0;
                        }
                        else
                        {
                            if (myLatesPM > grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>())
                                myLatesPM = myLatesPM - grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>();
                            else
                                myLatesPM = 0;
                            myLatesPMND = myLatesPMND - grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["OTND"].Value = 0;
                        }
                    }

                    myOffsetLatesPMND = myLatesPMND;
                    if (myLatesPMND > decimal.Zero &&
                        grid.Columns["ND"].Value != null &&
                        grid.Columns["ND"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                    {
                        if (grid.Columns["ND"].Value.ToString().ecToNumber<decimal>() >= myLatesPMND)
                        {
                            grid.Columns["ND"].Value = grid.Columns["ND"].Value.ToString().ecToNumber<decimal>() - myLatesPMND;
                            myOffsetLatesPMND = 0;
                        }
                        else
                        {
                            myOffsetLatesPMND = myLatesPMND - grid.Columns["ND"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["ND"].Value = 0;
                        }
                    }

                    if (myLatesPMND > decimal.Zero &&
                        grid.Columns["OT"].Value != null &&
                        grid.Columns["OT"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                    {
                        if (grid.Columns["OT"].Value.ToString().ecToNumber<decimal>() >= myLatesPMND)
                        {
                            grid.Columns["OT"].Value = grid.Columns["OT"].Value.ToString().ecToNumber<decimal>() - myLatesPMND;

                            if (myLatesPM > myLatesPMND)
                                myLatesPM = myLatesPM - myLatesPMND;
                            else
                                myLatesPM = 0;

                            myLatesPMND = 0;
                            myOffsetLatesPMND = decimal.Zero;
                        }
                        else
                        {
                            if (myLatesPM > grid.Columns["OT"].Value.ToString().ecToNumber<decimal>())
                                myLatesPM = myLatesPM - grid.Columns["OT"].Value.ToString().ecToNumber<decimal>();
                            else
                                myLatesPM = 0;

                            myLatesPMND = myLatesPMND - grid.Columns["OT"].Value.ToString().ecToNumber<decimal>();
                            myOffsetLatesPMND = myOffsetLatesPMND - grid.Columns["OT"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["OT"].Value = 0;
                        }
                    }
                }

                if (offsetLateToRT && myLatesPMND > decimal.Zero &&
                    grid.Columns["RT"].Value != null &&
                    grid.Columns["RT"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                {
                    if (grid.Columns["RT"].Value.ToString().ecToNumber<decimal>() >= myLatesPMND)
                    {
                        grid.Columns["RT"].Value = grid.Columns["RT"].Value.ToString().ecToNumber<decimal>() - myLatesPMND;

                        if (myLatesPM > myLatesPMND)
                            myLatesPM = myLatesPM - myLatesPMND;
                        else
                            myLatesPM = 0;

                        myLatesPMND = 0;
                        myOffsetLatesPMND = decimal.Zero;
                    }
                    else
                    {
                        if (myLatesPM > grid.Columns["RT"].Value.ToString().ecToNumber<decimal>())
                            myLatesPM = myLatesPM - grid.Columns["RT"].Value.ToString().ecToNumber<decimal>();
                        else
                            myLatesPM = 0;

                        myLatesPMND = myLatesPMND - grid.Columns["RT"].Value.ToString().ecToNumber<decimal>();
                        myOffsetLatesPMND = myOffsetLatesPMND - grid.Columns["RT"].Value.ToString().ecToNumber<decimal>();
                        grid.Columns["RT"].Value = 0;
                    }
                }

                if (myLatesPMND < decimal.Zero)
                    myLatesPMND = 0;
                if (myOffsetLatesPMND < myLatesPMND)
                    myLatesPMND = myOffsetLatesPMND;


                grid.Columns["latesPMND"].Value = myLatesPMND;

                if (myLatesPM < decimal.Zero)
                    myLatesPM = 0;
                grid.Columns["latesPM"].Value = myLatesPM;

            }

            // Plain AM lates draw on OT, then OTND whose absorbed hours move into ND, then RT.
            if (myLatesAM > decimal.Zero)
            {
                if (offsetLateToOT)
                {
                    if (grid.Columns["OT"].Value != null &&
                        grid.Columns["OT"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                    {
                        if (myLatesAM > decimal.Zero &&
                            grid.Columns["OT"].Value != null &&
                            grid.Columns["OT"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                        {
                            if (grid.Columns["OT"].Value.ToString().ecToNumber<decimal>() >= myLatesAM)
                            {
                                grid.Columns["OT"].Value = grid.Columns["OT"].Value.ToString().ecToNumber<decimal>() - myLatesAM;
                                myLatesAM = 0;
                            }
                            else
                            {
                                myLatesAM = myLatesAM - grid.Columns["OT"].Value.ToString().ecToNumber<decimal>();
                                grid.Columns["OT"].Value = 0;
                            }
                        }
                    }

                    if (myLatesAM > decimal.Zero &&
                        grid.Columns["OTND"].Value != null &&
                        grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                    {
                        if (grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>() >= myLatesAM)
                        {
                            grid.Columns["OTND"].Value = grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>() - myLatesAM;
                            grid.Columns["ND"].Value = grid.Columns["ND"].Value.ToString().ecToNumber<decimal>() + myLatesAM;
                            myLatesAM = 0;
                        }
                        else
                        {
                            myLatesAM = myLatesAM - grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["ND"].Value = grid.Columns["ND"].Value.ToString().ecToNumber<decimal>() + grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["OTND"].Value = 0;
                        }

                    }
                }

                if (offsetLateToRT && myLatesAM > decimal.Zero &&
                    grid.Columns["RT"].Value != null &&
                    grid.Columns["RT"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                {
                    if (grid.Columns["RT"].Value.ToString().ecToNumber<decimal>() >= myLatesAM)
                    {
                        grid.Columns["RT"].Value = grid.Columns["RT"].Value.ToString().ecToNumber<decimal>() - myLatesAM;
                        myLatesAM = 0;
                    }
                    else
                    {
                        myLatesAM = myLatesAM - grid.Columns["RT"].Value.ToString().ecToNumber<decimal>();
                        grid.Columns["RT"].Value = 0;
                    }
                }
                if (myLatesAM < decimal.Zero)
                    myLatesAM = 0;

                grid.Columns["latesAM"].Value = myLatesAM;
            }

            // Plain PM lates use the same path as AM lates. Example: LatesPM 0.5, OT 0 and OTND
            // 0.25 leave OTND 0, ND raised by 0.25, and 0.25 late for RT to absorb when the RT
            // flag is set.
            if (myLatesPM > decimal.Zero)
            {
                if (offsetLateToOT)
                {
                    if (grid.Columns["OT"].Value != null &&
                        grid.Columns["OT"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                    {
                        if (grid.Columns["OT"].Value.ToString().ecToNumber<decimal>() >= myLatesPM)
                        {
                            grid.Columns["OT"].Value = grid.Columns["OT"].Value.ToString().ecToNumber<decimal>() - myLatesPM;
                            myLatesPM = 0;
                        }
                        else
                        {
                            myLatesPM = myLatesPM - grid.Columns["OT"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["OT"].Value = 0;
                        }
                    }


                    if (myLatesPM > decimal.Zero &&
                        grid.Columns["OTND"].Value != null &&
                        grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                    {
                        if (grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>() >= myLatesPM)
                        {
                            grid.Columns["OTND"].Value = grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>() - myLatesPM;
                            grid.Columns["ND"].Value = grid.Columns["ND"].Value.ToString().ecToNumber<decimal>() + myLatesPM;
                            myLatesPM = 0;
                        }
                        else
                        {
                            // ND is raised by the whole OTND before OTND is zeroed.
                            grid.Columns["ND"].Value = grid.Columns["ND"].Value.ToString().ecToNumber<decimal>() + grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>();
                            myLatesPM = myLatesPM - grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["OTND"].Value = 0;
                        }

                    }
                }

                if (offsetLateToRT && myLatesPM > decimal.Zero &&
                    grid.Columns["RT"].Value != null &&
                    grid.Columns["RT"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                {
                    if (grid.Columns["RT"].Value.ToString().ecToNumber<decimal>() >= myLatesPM)
                    {
                        grid.Columns["RT"].Value = grid.Columns["RT"].Value.ToString().ecToNumber<decimal>() - myLatesPM;
                        myLatesPM = 0;
                    }
                    else
                    {
                        myLatesPM = myLatesPM - grid.Columns["RT"].Value.ToString().ecToNumber<decimal>();
                        grid.Columns["RT"].Value = 0;
                    }

                }
                if (myLatesPM < decimal.Zero)
                    myLatesPM = 0;

                grid.Columns["latesPM"].Value = myLatesPM;
            }

            // When either undertime flag is off, the ND-type undertime still remaining in the
            // locals, not the cells written above, also comes off ND, floored at 0. Example: ND 1
            // and 0.25 remaining UndertimePMND leave ND 0.75.
            if (!offsetUndertimeToOT || !offsetUndertimeToRT)
            {
                if (myUndertimePMND > decimal.Zero && grid.Columns["ND"].Value != null &&
                    grid.Columns["ND"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                {
                    // Example: ND 0.2 with 0.5 remaining gives ND 0, never a negative value.
                    if (grid.Columns["ND"].Value.ToString().ecToNumber<decimal>() >= myUndertimePMND)
                        grid.Columns["ND"].Value = grid.Columns["ND"].Value.ToString().ecToNumber<decimal>() - myUndertimePMND;
                    else
                        grid.Columns["ND"].Value = 0;
                }

                if (myUndertimeAMND > decimal.Zero &&
                   grid.Columns["ND"].Value != null &&
                    grid.Columns["ND"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                {
                    // The AM amount comes off whatever ND the PM amount left.
                    if (grid.Columns["ND"].Value.ToString().ecToNumber<decimal>() >= myUndertimeAMND)
                        grid.Columns["ND"].Value = grid.Columns["ND"].Value.ToString().ecToNumber<decimal>() - myUndertimeAMND;
                    else
                        grid.Columns["ND"].Value = 0;
                }

            }

            // The same ND reduction for ND-type lates when either late flag is off.
            if (!offsetLateToOT || !offsetLateToRT)
            {
                if (myLatesAMND > decimal.Zero && grid.Columns["ND"].Value != null &&
                    grid.Columns["ND"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                {
                    if (grid.Columns["ND"].Value.ToString().ecToNumber<decimal>() >= myLatesAMND)
                        grid.Columns["ND"].Value = grid.Columns["ND"].Value.ToString().ecToNumber<decimal>() - myLatesAMND;
                    else
                        grid.Columns["ND"].Value = 0;
                }

                if (myLatesPMND > decimal.Zero && grid.Columns["ND"].Value != null &&
                    grid.Columns["ND"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                {
                    if (grid.Columns["ND"].Value.ToString().ecToNumber<decimal>() >= myLatesPMND)
                        grid.Columns["ND"].Value = grid.Columns["ND"].Value.ToString().ecToNumber<decimal>() - myLatesPMND;
                    else
                        grid.Columns["ND"].Value = 0;
                }
            }

            // offset LeadDay
            OffsetLatesAndUndertimeLeadDay(grid, offsetLateToRT, offsetLateToOT, offsetUndertimeToRT, offsetUndertimeToOT);
        }

        /// <summary>
        /// Repeats the offset sequence on the lead-day columns: L_ lates and undertime against
        /// L_RT, L_OT, L_OTND and L_ND, gated by the same WithLateAndUndertime flag and the same
        /// four offset flags. It then re-aligns the lead-day buckets so that L_OTND, L_OT and L_RT
        /// end no higher than OTND, OT and RT.
        /// </summary>
        private static void OffsetLatesAndUndertimeLeadDay(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid, bool offsetLateToRT,
                                            bool offsetLateToOT, bool offsetUndertimeToRT, bool offsetUndertimeToOT)
        {
            // Values are 0 unless WithLateAndUndertime is set, as in the regular pass; they come
            // from the L_ late and undertime cells, which ComputeHoursWorked writes only when a
            // band row has leadDay set.
            decimal myUndertimeAM = 0;
            if (grid.Columns["WithLateAndUndertime"].Value.ToString().ecToBool() && grid.Columns["L_UndertimeAM"].Value != null)
                myUndertimeAM = grid.Columns["L_UndertimeAM"].Value.ToString().ecToNumber<decimal>();

            decimal myUndertimePM = 0;
            if (grid.Columns["WithLateAndUndertime"].Value.ToString().ecToBool() && grid.Columns["L_UndertimePM"].Value != null)
                myUndertimePM = grid.Columns["L_UndertimePM"].Value.ToString().ecToNumber<decimal>();

            decimal myUndertimeAMND = 0;
            if (grid.Columns["WithLateAndUndertime"].Value.ToString().ecToBool() && grid.Columns["L_UndertimeAMND"].Value != null)
                myUndertimeAMND = grid.Columns["L_UndertimeAMND"].Value.ToString().ecToNumber<decimal>();

            decimal myUndertimePMND = 0;
            if (grid.Columns["WithLateAndUndertime"].Value.ToString().ecToBool() && grid.Columns["L_UndertimePMND"].Value != null)
                myUndertimePMND = grid.Columns["L_UndertimePMND"].Value.ToString().ecToNumber<decimal>();

            decimal myLatesAMND = 0;
            if (grid.Columns["WithLateAndUndertime"].Value.ToString().ecToBool() && grid.Columns["L_LatesAMND"].Value != null)
                myLatesAMND = grid.Columns["L_LatesAMND"].Value.ToString().ecToNumber<decimal>();

            decimal myLatesPMND = 0;
            if (grid.Columns["WithLateAndUndertime"].Value.ToString().ecToBool() && grid.Columns["L_LatesPMND"].Value != null)
                myLatesPMND = grid.Columns["L_LatesPMND"].Value.ToString().ecToNumber<decimal>();

            decimal myLatesAM = 0;
            if (grid.Columns["WithLateAndUndertime"].Value.ToString().ecToBool() && grid.Columns["L_LatesAM"].Value != null)
                myLatesAM = grid.Columns["L_LatesAM"].Value.ToString().ecToNumber<decimal>();

            decimal myLatesPM = 0;
            if (grid.Columns["WithLateAndUndertime"].Value.ToString().ecToBool() && grid.Columns["L_LatesPM"].Value != null)
                myLatesPM = grid.Columns["L_LatesPM"].Value.ToString().ecToNumber<decimal>();

            // L_UndertimePMND: L_OTND, then L_ND lowering only the tracker, then L_OT, then L_RT,
            // as in the regular pass.
            if (myUndertimePMND > decimal.Zero)
            {
                decimal myOffsetUndertimePMND = myUndertimePMND;

                if (offsetUndertimeToOT)
                {
                    if (grid.Columns["L_OTND"].Value != null &&
                        grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() > decimal.Zero)
                    {
                        if (grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() >= myUndertimePMND)
                        {
                            grid.Columns["L_OTND"].Value = grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() - myUndertimePMND;

                            if (myUndertimePM > myUndertimePMND)
                                myUndertimePM = myUndertimePM - myUndertimePMND;
                            else
                                myUndertimePM = 0;

                            myUndertimePMND = 0;
                        }
                        else
                        {
                            if (myUndertimePM > grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>())
                                myUndertimePM = myUndertimePM - grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>();
                            else
                                myUndertimePM = 0;
                            myUndertimePMND = myUndertimePMND - grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>();
                            // Zeroed after the subtractions above have read it, as in the regular
                            // pass.
                            grid.Columns["L_OTND"].Value = 0;
                        }
                    }

                    myOffsetUndertimePMND = myUndertimePMND;

                    if (myUndertimePMND > decimal.Zero &&
                        grid.Columns["L_ND"].Value != null &&
                        grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() > decimal.Zero)
                    {
                        if (grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() >= myUndertimePMND)
                        {
                            grid.Columns["L_ND"].Value = grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() - myUndertimePMND;
                            myOffsetUndertimePMND = 0;
                        }
                        else
                        {
                            // The tracker keeps what L_ND could not cover.
                            myOffsetUndertimePMND = myUndertimePMND - grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>(); 
                            grid.Columns["L_ND"].Value = 0;
                        }
                    }

                    if (myUndertimePMND > decimal.Zero &&
                        grid.Columns["L_OT"].Value != null &&
                        grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() > decimal.Zero)
                    {
                        if (grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() >= myUndertimePMND)
                        {
                            grid.Columns["L_OT"].Value = grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() - myUndertimePMND;

                            if (myUndertimePM > myUndertimePMND)
                                myUndertimePM = myUndertimePM - myUndertimePMND;
                            else
                                myUndertimePM = 0;

                            myUndertimePMND = 0;
                            myOffsetUndertimePMND = 0;
                        }
                        else
                        {
                            if (myUndertimePM > grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>())
                                myUndertimePM = myUndertimePM - grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>();
                            else
                                myUndertimePM = 0;

                            myUndertimePMND = myUndertimePMND - grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>();
                            myOffsetUndertimePMND = myOffsetUndertimePMND - grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["L_OT"].Value = 0;
                        }
                    }
                }


                if (offsetUndertimeToRT && myUndertimePMND > decimal.Zero &&
                grid.Columns["L_RT"].Value != null &&
                grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() > decimal.Zero)
                {
                    if (grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() >= myUndertimePMND)
                    {
                        grid.Columns["L_RT"].Value = grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() - myUndertimePMND;

                        if (myUndertimePM > myUndertimePMND)
                            myUndertimePM = myUndertimePM - myUndertimePMND;
                        else
                            myUndertimePM = 0;


                        myUndertimePMND = 0;
                        myOffsetUndertimePMND = 0;
                    }
                    else
                    {
                        if (myUndertimePM > grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>())
                            myUndertimePM = myUndertimePM - grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>();
                        else
                            myUndertimePM = 0;
                        myUndertimePMND = myUndertimePMND - grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>();
                        myOffsetUndertimePMND = myOffsetUndertimePMND - grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>();
                        grid.Columns["L_RT"].Value = 0;
                    }
                }

                // The written value is 0 for a negative remainder, else the smaller of remainder
                // and tracker.
                if (myUndertimePMND < decimal.Zero)
                    myUndertimePMND = 0;
                else
                if (myOffsetUndertimePMND < myUndertimePMND)
                    myUndertimePMND = myOffsetUndertimePMND;
                grid.Columns["L_UndertimePMND"].Value = myUndertimePMND;

                if (myUndertimePM < decimal.Zero)
                    myUndertimePM = 0;
                grid.Columns["L_UndertimePM"].Value = myUndertimePM;

            }

            // L_UndertimeAMND: the same order, with bucket tests that accept 0.
            if (myUndertimeAMND > decimal.Zero)
            {
                decimal myOffsetUndertimeAMND = myUndertimeAMND;

                if (offsetUndertimeToOT)
                {
                    if (grid.Columns["L_OTND"].Value != null &&
                        grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                    {
                        if (grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() >= myUndertimeAMND)
                        {
                            grid.Columns["L_OTND"].Value = grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() - myUndertimeAMND;

                            if (myUndertimeAM > myUndertimeAMND)
                                myUndertimeAM = myUndertimeAM - myUndertimeAMND;
                            else
                                myUndertimeAM = 0;

                            myUndertimeAMND = 0;
                        }
                        else
                        {
                            if (myUndertimeAM > grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>())
                                myUndertimeAM = myUndertimeAM - grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>();
                            else
                                myUndertimeAM = 0;
                            myUndertimeAMND = myUndertimeAMND - grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["L_OTND"].Value = 0;
                        }
                    }

                    myOffsetUndertimeAMND = myUndertimeAMND;

                    if (myUndertimeAMND > decimal.Zero &&
                        grid.Columns["L_ND"].Value != null &&
                        grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                    {
                        if (grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() >= myUndertimeAMND)
                        {
                            grid.Columns["L_ND"].Value = grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() - myUndertimeAMND;
                            myOffsetUndertimeAMND = 0;
                        }
                        else
                        {
                            myOffsetUndertimeAMND = myUndertimeAMND - grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["L_ND"].Value = 0;
                        }
                    }

                    if (myUndertimeAMND > decimal.Zero &&
                        grid.Columns["L_OT"].Value != null &&
                        grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                    {
                        if (grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() >= myUndertimeAMND)
                        {
                            grid.Columns["L_OT"].Value = grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() - myUndertimeAMND;

                            if (myUndertimeAM > myUndertimeAMND)
                                myUndertimeAM = myUndertimeAM - myUndertimeAMND;
                            else
                                myUndertimeAM = 0;

                            myUndertimeAMND = 0;
                            myOffsetUndertimeAMND = 0;
                        }
                        else
                        {
                            if (myUndertimeAM > grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>())
                                myUndertimeAM = myUndertimeAM - grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>();
                            else
                                myUndertimeAM = 0;
                            myUndertimeAMND = myUndertimeAMND - grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>();
                            myOffsetUndertimeAMND = myOffsetUndertimeAMND - grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["L_OT"].Value = 0;
                        }
                    }
                }

                if (offsetUndertimeToRT && myUndertimeAMND > decimal.Zero &&
                    grid.Columns["L_RT"].Value != null &&
                    grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                {
                    if (grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() >= myUndertimeAMND)
                    {
                        grid.Columns["L_RT"].Value = grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() - myUndertimeAMND;

                        if (myUndertimeAM > myUndertimeAMND)
                            myUndertimeAM = myUndertimeAM - myUndertimeAMND;
                        else
                            myUndertimeAM = 0;
                        myUndertimeAMND = 0;
                        myOffsetUndertimeAMND = 0;
                    }
                    else
                    {
                        if (myUndertimeAM > grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>())
                            myUndertimeAM = myUndertimeAM - grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>();
                        else
                            myUndertimeAM = 0;

                        myUndertimeAMND = myUndertimeAMND - grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>();
                        myOffsetUndertimeAMND = myOffsetUndertimeAMND - grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>();
                        grid.Columns["L_RT"].Value = 0;
                    }
                }

                if (myUndertimeAMND < decimal.Zero)
                    myUndertimeAMND = 0;

                if (myOffsetUndertimeAMND < myUndertimeAMND)
                    myUndertimeAMND = myOffsetUndertimeAMND;

                grid.Columns["L_UndertimeAMND"].Value = myUndertimeAMND;

                if (myUndertimeAM < decimal.Zero)
                    myUndertimeAM = 0;
                grid.Columns["L_UndertimeAM"].Value = myUndertimeAM;

            }

            // L_UndertimePM takes L_OT, then L_OTND with the absorbed hours moved into L_ND, then
            // L_RT.
            if (myUndertimePM > decimal.Zero)
            {
                if (offsetUndertimeToOT)
                {
                    if (myUndertimePM > decimal.Zero &&
                        grid.Columns["L_OT"].Value != null &&
                        grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                    {
                        if (grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() >= myUndertimePM)
                        {
                            grid.Columns["L_OT"].Value = grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() - myUndertimePM;
                            myUndertimePM = 0;
                        }
                        else
                        {
                            myUndertimePM = myUndertimePM - grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["L_OT"].Value = 0;
                        }
                    }

                    if (myUndertimePM > decimal.Zero &&
                        grid.Columns["L_OTND"].Value != null &&
                        grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                    {
                        if (grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() >= myUndertimePM)
                        {
                            grid.Columns["L_OTND"].Value = grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() - myUndertimePM;
                            grid.Columns["L_ND"].Value = grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() + myUndertimePM;
                            myUndertimePM = 0;
                        }
                        else
                        {
                            myUndertimePM = myUndertimePM - grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>();
                            // L_ND is raised by the full L_OTND before L_OTND is zeroed.
                            grid.Columns["L_ND"].Value = grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() + grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["L_OTND"].Value = 0;
                        }

                    }
                }

                if (offsetUndertimeToRT && myUndertimePM > decimal.Zero &&
                    grid.Columns["L_RT"].Value != null &&
                    grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                {
                    if (grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() >= myUndertimePM)
                    {
                        grid.Columns["L_RT"].Value = grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() - myUndertimePM;
                        myUndertimePM = 0;
                    }
                    else
                    {
                        myUndertimePM = myUndertimePM - grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>();
                        grid.Columns["L_RT"].Value = 0;
                    }
                }
                if (myUndertimePM < decimal.Zero)
                    myUndertimePM = 0;

                grid.Columns["L_UndertimePM"].Value = myUndertimePM;
            }

            // L_UndertimeAM follows the same path as L_UndertimePM.
            if (myUndertimeAM > decimal.Zero)
            {
                if (offsetUndertimeToOT)
                {
                    if (grid.Columns["L_OT"].Value != null &&
                        grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                    {

                        if (myUndertimeAM > decimal.Zero &&
                            grid.Columns["L_OT"].Value != null &&
                            grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                        {
                            if (grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() >= myUndertimeAM)
                            {
                                grid.Columns["L_OT"].Value = grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() - myUndertimeAM;
                                myUndertimeAM = 0;
                            }
                            else
                            {
                                myUndertimeAM = myUndertimeAM - grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>();
                                grid.Columns["L_OT"].Value = 0;
                            }
                        }
                    }

                    if (myUndertimeAM > decimal.Zero &&
                        grid.Columns["L_OTND"].Value != null &&
                        grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                    {
                        if (grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() >= myUndertimeAM)
                        {
                            grid.Columns["L_OTND"].Value = grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() - myUndertimeAM;
                            grid.Columns["L_ND"].Value = grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() + myUndertimeAM;
                            myUndertimeAM = 0;
                        }
                        else
                        {
                            myUndertimeAM = myUndertimeAM - grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["L_ND"].Value = grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() + grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["L_OTND"].Value = 0;
                        }

                    }
                }

                if (offsetUndertimeToRT && myUndertimeAM > decimal.Zero &&
                    grid.Columns["L_RT"].Value != null &&
                    grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                {
                    if (grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() >= myUndertimeAM)
                    {
                        grid.Columns["L_RT"].Value = grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() - myUndertimeAM;
                        myUndertimeAM = 0;
                    }
                    else
                    {
                        myUndertimeAM = myUndertimeAM - grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>();
                        grid.Columns["L_RT"].Value = 0;
                    }
                }
                if (myUndertimeAM < decimal.Zero)
                    myUndertimeAM = 0;

                grid.Columns["L_UndertimeAM"].Value = myUndertimeAM;
            }

            // L_LatesAMND: L_ND is lowered without reducing the late, so L_OT can be charged the
            // same hours again.
            if (myLatesAMND > decimal.Zero)
            {
                if (offsetLateToOT)
                {
                    if (grid.Columns["L_OTND"].Value != null &&
                        grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                    {
                        if (grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() >= myLatesAMND)
                        {
                            grid.Columns["L_OTND"].Value = grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() - myLatesAMND;

                            if (myLatesAM > myLatesAMND)
                                myLatesAM = myLatesAM - myLatesAMND;
                            else
                                myLatesAM = 0;

                            myLatesAMND = 0;
                        }
                        else
                        {
                            if (myLatesAM > grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>())
                                myLatesAM = myLatesAM - grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>();
                            else
                                myLatesAM = 0;

                            myLatesAMND = myLatesAMND - grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["L_OTND"].Value = 0;
                        }
                    }

                    if (myLatesAMND > decimal.Zero &&
                        grid.Columns["L_ND"].Value != null &&
                        grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                    {
                        if (grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() >= myLatesAMND)
                        {
                            grid.Columns["L_ND"].Value = grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() - myLatesAMND;
                        }
                        else
                        {
                            // L_ND is emptied without lowering the lead-day late.
                            grid.Columns["L_ND"].Value = 0;
                        }
                    }

                    if (myLatesAMND > decimal.Zero &&
                        grid.Columns["L_OT"].Value != null &&
                        grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                    {
                        if (grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() >= myLatesAMND)
                        {
                            grid.Columns["L_OT"].Value = grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() - myLatesAMND;

                            if (myLatesAM > myLatesAMND)
                                myLatesAM = myLatesAM - myLatesAMND;
                            else
                                myLatesAM = 0;

                            myLatesAMND = 0;
                        }
                        else
                        {
                            if (myLatesAM > grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>())
                                myLatesAM = myLatesAM - grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>();
                            else
                                myLatesAM = 0;

                            myLatesAMND = myLatesAMND - grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["L_OT"].Value = 0;
                        }
                    }
                }

                if (offsetLateToRT && myLatesAMND > decimal.Zero &&
                    grid.Columns["L_RT"].Value != null &&
                    grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                {
                    if (grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() >= myLatesAMND)
                    {
                        grid.Columns["L_RT"].Value = grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() - myLatesAMND;

                        if (myLatesAM > myLatesAMND)
                            myLatesAM = myLatesAM - myLatesAMND;
                        else
                            myLatesAM = 0;

                        myLatesAMND = 0;
                    }
                    else
                    {
                        if (myLatesAM > grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>())
                            myLatesAM = myLatesAM - grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>();
                        else
                            myLatesAM = 0;
                        myLatesAMND = myLatesAMND - grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>();
                        grid.Columns["L_RT"].Value = 0;

                    }
                }

                if (myLatesAMND < decimal.Zero)
                    myLatesAMND = 0;
                grid.Columns["L_LatesAMND"].Value = myLatesAMND;

                if (myLatesAM < decimal.Zero)
                    myLatesAM = 0;
                grid.Columns["L_LatesAM"].Value = myLatesAM;
            }

            // L_LatesPMND keeps a tracker for L_ND, just as the regular LatesPMND pass does.
            if (myLatesPMND > decimal.Zero)
            {
                decimal myOffsetLatesPMND = myLatesPMND;

                if (offsetLateToOT && myLatesPMND > decimal.Zero)
                {
                    if (grid.Columns["L_OTND"].Value != null &&
                        grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                    {
                        if (grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() >= myLatesPMND)
                        {
                            grid.Columns["L_OTND"].Value = grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() - myLatesPMND;

                            if (myLatesPM > myLatesPMND)
                                myLatesPM = myLatesPM - myLatesPMND;
                            else
                                myLatesPM = 0;

                            myLatesPMND = 0;
                        }
                        else
                        {
                            if (myLatesPM > grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>())
                                myLatesPM = myLatesPM - grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>();
                            else
                                myLatesPM = 0;
                            myLatesPMND = myLatesPMND - grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["L_OTND"].Value = 0;
                        }
                    }

                    myOffsetLatesPMND = myLatesPMND;
                    if (myLatesPMND > decimal.Zero &&
                        grid.Columns["L_ND"].Value != null &&
                        grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                    {
                        if (grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() >= myLatesPMND)
                        {
                            grid.Columns["L_ND"].Value = grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() - myLatesPMND;
                            myOffsetLatesPMND = 0;
                        }
                        else
                        {
                            myOffsetLatesPMND = myLatesPMND - grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["L_ND"].Value = 0;
                        }
                    }

                    if (myLatesPMND > decimal.Zero &&
                        grid.Columns["L_OT"].Value != null &&
                        grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                    {
                        if (grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() >= myLatesPMND)
                        {
                            grid.Columns["L_OT"].Value = grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() - myLatesPMND;

                            if (myLatesPM > myLatesPMND)
                                myLatesPM = myLatesPM - myLatesPMND;
                            else
                                myLatesPM = 0;

                            myLatesPMND = 0;
                            myOffsetLatesPMND = decimal.Zero;
                        }
                        else
                        {
                            if (myLatesPM > grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>())
                                myLatesPM = myLatesPM - grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>();
                            else
                                myLatesPM = 0;

                            myLatesPMND = myLatesPMND - grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>();
                            myOffsetLatesPMND = myOffsetLatesPMND - grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["L_OT"].Value = 0;
                        }
                    }
                }

                if (offsetLateToRT && myLatesPMND > decimal.Zero &&
                    grid.Columns["L_RT"].Value != null &&
                    grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                {
                    if (grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() >= myLatesPMND)
                    {
                        grid.Columns["L_RT"].Value = grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() - myLatesPMND;

                        if (myLatesPM > myLatesPMND)
                            myLatesPM = myLatesPM - myLatesPMND;
                        else
                            myLatesPM = 0;

                        myLatesPMND = 0;
                        myOffsetLatesPMND = decimal.Zero;
                    }
                    else
                    {
                        if (myLatesPM > grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>())
                            myLatesPM = myLatesPM - grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>();
                        else
                            myLatesPM = 0;

                        myLatesPMND = myLatesPMND - grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>();
                        myOffsetLatesPMND = myOffsetLatesPMND - grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>();
                        grid.Columns["L_RT"].Value = 0;
                    }
                }

                if (myLatesPMND < decimal.Zero)
                    myLatesPMND = 0;
                // The smaller of remainder and tracker is written.
                if (myOffsetLatesPMND < myLatesPMND)
                    myLatesPMND = myOffsetLatesPMND;


                grid.Columns["L_LatesPMND"].Value = myLatesPMND;

                if (myLatesPM < decimal.Zero)
                    myLatesPM = 0;
                grid.Columns["L_LatesPM"].Value = myLatesPM;

            }

            // L_LatesAM: L_OT, then L_OTND moved into L_ND, then L_RT.
            if (myLatesAM > decimal.Zero)
            {
                if (offsetLateToOT)
                {
                    if (grid.Columns["L_OT"].Value != null &&
                        grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                    {
                        if (myLatesAM > decimal.Zero &&
                            grid.Columns["L_OT"].Value != null &&
                            grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                        {
                            if (grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() >= myLatesAM)
                            {
                                grid.Columns["L_OT"].Value = grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() - myLatesAM;
                                myLatesAM = 0;
                            }
                            else
                            {
                                myLatesAM = myLatesAM - grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>();
                                grid.Columns["L_OT"].Value = 0;
                            }
                        }
                    }

                    if (myLatesAM > decimal.Zero &&
                        grid.Columns["L_OTND"].Value != null &&
                        grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                    {
                        if (grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() >= myLatesAM)
                        {
                            grid.Columns["L_OTND"].Value = grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() - myLatesAM;
                            grid.Columns["L_ND"].Value = grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() + myLatesAM;
                            myLatesAM = 0;
                        }
                        else
                        {
                            myLatesAM = myLatesAM - grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["L_ND"].Value = grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() + grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["L_OTND"].Value = 0;
                        }

                    }
                }

                if (offsetLateToRT && myLatesAM > decimal.Zero &&
                    grid.Columns["L_RT"].Value != null &&
                    grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                {
                    if (grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() >= myLatesAM)
                    {
                        grid.Columns["L_RT"].Value = grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() - myLatesAM;
                        myLatesAM = 0;
                    }
                    else
                    {
                        myLatesAM = myLatesAM - grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>();
                        grid.Columns["L_RT"].Value = 0;
                    }
                }
                if (myLatesAM < decimal.Zero)
                    myLatesAM = 0;

                grid.Columns["L_LatesAM"].Value = myLatesAM;
            }

            // L_LatesPM uses the same path. Example: L_LatesPM 1, L_OT 0.5 and L_OTND 1 leave L_OT
            // 0, L_OTND 0.5 and L_ND raised by 0.5.
            if (myLatesPM > decimal.Zero)
            {
                if (offsetLateToOT)
                {
                    if (grid.Columns["L_OT"].Value != null &&
                        grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                    {
                        if (grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() >= myLatesPM)
                        {
                            grid.Columns["L_OT"].Value = grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() - myLatesPM;
                            myLatesPM = 0;
                        }
                        else
                        {
                            myLatesPM = myLatesPM - grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["L_OT"].Value = 0;
                        }
                    }


                    if (myLatesPM > decimal.Zero &&
                        grid.Columns["L_OTND"].Value != null &&
                        grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                    {
                        if (grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() >= myLatesPM)
                        {
                            grid.Columns["L_OTND"].Value = grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() - myLatesPM;
                            grid.Columns["L_ND"].Value = grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() + myLatesPM;
                            myLatesPM = 0;
                        }
                        else
                        {
                            grid.Columns["L_ND"].Value = grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() + grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>();
                            myLatesPM = myLatesPM - grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["L_OTND"].Value = 0;
                        }

                    }
                }

                if (offsetLateToRT && myLatesPM > decimal.Zero &&
                    grid.Columns["L_RT"].Value != null &&
                    grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                {
                    if (grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() >= myLatesPM)
                    {
                        grid.Columns["L_RT"].Value = grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() - myLatesPM;
                        myLatesPM = 0;
                    }
                    else
                    {
                        myLatesPM = myLatesPM - grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>();
                        grid.Columns["L_RT"].Value = 0;
                    }

                }
                if (myLatesPM < decimal.Zero)
                    myLatesPM = 0;

                grid.Columns["L_LatesPM"].Value = myLatesPM;
            }

            // When either undertime flag is off, the remaining ND-type lead-day undertime also
            // comes off L_ND, floored at 0.
            if (!offsetUndertimeToOT || !offsetUndertimeToRT)
            {
                if (myUndertimePMND > decimal.Zero && grid.Columns["L_ND"].Value != null &&
                    grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                {
                    // Floors L_ND at 0.
                    if (grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() >= myUndertimePMND)
                        grid.Columns["L_ND"].Value = grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() - myUndertimePMND;
                    else
                        grid.Columns["L_ND"].Value = 0;
                }
                if (myUndertimeAMND > decimal.Zero &&
                   grid.Columns["L_ND"].Value != null &&
                    grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                {
                    if (grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() >= myUndertimeAMND)
                        grid.Columns["L_ND"].Value = grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() - myUndertimeAMND;
                    else
                        grid.Columns["L_ND"].Value = 0;
                }
            }

            // The same L_ND reduction for remaining ND-type lead-day lates when either late flag
            // is off.
            if (!offsetLateToOT || !offsetLateToRT)
            {
                if (myLatesAMND > decimal.Zero && grid.Columns["L_ND"].Value != null &&
                    grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                {
                    if (grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() >= myLatesAMND)
                        grid.Columns["L_ND"].Value = grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() - myLatesAMND;
                    else
                        grid.Columns["L_ND"].Value = 0;
                }
                if (myLatesPMND > decimal.Zero && grid.Columns["L_ND"].Value != null &&
                    grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() >= decimal.Zero)
                {
                    if (grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() >= myLatesPMND)
                        grid.Columns["L_ND"].Value = grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() - myLatesPMND;
                    else
                        grid.Columns["L_ND"].Value = 0;
                }
            }

            // re-align OTND and ND
            if (grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() > grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>())
            {
                // When L_OTND exceeds OTND, its whole value is added to both L_ND and L_OT before
                // L_OTND is set to the OTND cell. Example: L_OTND 2, OTND 1.5, L_ND 1 and L_OT 3
                // give L_ND 3, L_OT 5 and L_OTND 1.5, after which the OT check below may cap L_OT
                // again.
                grid.Columns["L_ND"].Value = grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() + grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>();
                grid.Columns["L_OT"].Value = grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() + grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>();
                // L_OTND takes the OTND cell value as it is, after its old value has been added to
                // L_ND and L_OT.
                grid.Columns["L_OTND"].Value = grid.Columns["OTND"].Value;
            }

            // re-align OT
            if (grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() > grid.Columns["OT"].Value.ToString().ecToNumber<decimal>())
            {
                // L_OT never ends above OT: with OT 4, the 5 from the example above becomes 4,
                // copied from the OT cell.
                grid.Columns["L_OT"].Value = grid.Columns["OT"].Value;
            }

            // re-align RT
            if (grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() > grid.Columns["RT"].Value.ToString().ecToNumber<decimal>())
            {
                // L_RT is capped at RT in the same way, so after this method L_OTND, L_OT and L_RT
                // are each at most OTND, OT and RT.
                grid.Columns["L_RT"].Value = grid.Columns["RT"].Value;
            }
        }

    }//class ecFunctionStatic
}
