/*
 * Holds one process-wide set of configuration values as static fields, each behind a get/set
 * property that performs no logic. The values are yes/no flags stored as "Y"/"N" strings, row
 * counts and offsets stored as ints, and column or position lists stored as string arrays. No
 * member computes, validates or links one value to another. Each getter returns exactly what the
 * last setter stored, or the field's initial value if nothing has been set. Because every caller
 * shares the same values and they persist until overwritten, code that depends on a setting should
 * set it itself rather than rely on whatever an earlier run left behind.
 */
namespace GarreNia
{
    /// <summary>
    /// Being static, the class cannot be instantiated. Its fields exist once per application
    /// domain, and their initializers run before any member is first used, so every property reads
    /// its listed default until a setter runs.
    /// </summary>
    public static class ExcelTableSchema
    {
        //For Add
        static string m_AddNewRow = "Y";
        /// <summary>
        /// Starts as "Y". The setter stores any string unchanged, including null, lowercase or
        /// other text, so a reader comparing against "Y" or "N" sees only what was actually stored.
        /// </summary>
        public static string AddNewRow
        {
            get
            {
                return m_AddNewRow;
            }
            set
            {
                m_AddNewRow = value;
            }
        }
        /// <summary>
        /// Backs AppendRecordNotFound. Like AddNewRow it starts as "Y", whereas the other flags in
        /// this section start as "N".
        /// </summary>
        static string m_AppendRecordNotFound = "Y";
        /// <summary>
        /// Independent of AddNewRow: setting either flag never changes the other, and the pair can
        /// hold any combination of values.
        /// </summary>
        public static string AppendRecordNotFound
        {
            get
            {
                return m_AppendRecordNotFound;
            }
            set
            {
                m_AppendRecordNotFound = value;
            }
        }
        /// <summary>
        /// Starts as "N". It is a separate field from InsertAtTheEnd, and nothing in this class
        /// makes the two mutually exclusive.
        /// </summary>
        static string m_InsertAtTheBeginning = "N";
        public static string InsertAtTheBeginning
        {
            get
            {
                return m_InsertAtTheBeginning;
            }
            set
            {
                m_InsertAtTheBeginning = value;
            }
        }
        /// <summary>
        /// Both InsertAtTheBeginning and InsertAtTheEnd can hold "Y" at the same time. Any
        /// precedence between them is left to the code that reads them.
        /// </summary>
        static string m_InsertAtTheEnd = "N";
        public static string InsertAtTheEnd
        {
            get
            {
                return m_InsertAtTheEnd;
            }
            set
            {
                m_InsertAtTheEnd = value;
            }
        }
        /// <summary>
        /// Starts at 0. The setter accepts any int, including negatives, and nothing here checks it
        /// against a row count.
        /// </summary>
        static int m_InsertRowAt = 0;
        public static int InsertRowAt
        {
            get
            {
                return m_InsertRowAt;
            }
            set
            {
                m_InsertRowAt = value;
            }
        }
        /// <summary>
        /// Also starts at 0 and is stored separately from InsertRowAt. Setting one row number
        /// leaves the other as it was.
        /// </summary>
        static int m_CopyStyleFromRow = 0;
        public static int CopyStyleFromRow
        {
            get
            {
                return m_CopyStyleFromRow;
            }
            set
            {
                m_CopyStyleFromRow = value;
            }
        }

        //For Fill
        static string m_FillAtTheBeg = "N";
        /// <summary>
        /// Starts as "N". Like every flag in this class it is a free-form string, so a value such
        /// as "y" is kept exactly as given.
        /// </summary>
        public static string FillAtTheBeg
        {
            get
            {
                return m_FillAtTheBeg;
            }
            set
            {
                m_FillAtTheBeg = value;
            }
        }
        /// <summary>
        /// Separate from FillAtTheBeg. Both flags can be "Y" together, because this class does not
        /// reconcile them.
        /// </summary>
        static string m_FillAtTheEnd = "N";
        public static string FillAtTheEnd
        {
            get
            {
                return m_FillAtTheEnd;
            }
            set
            {
                m_FillAtTheEnd = value;
            }
        }
        /// <summary>
        /// Backs FillStartAtRow, whose property appears after FillOutside. Because it is a plain
        /// static field, its position in the file has no effect on its value or default of 0.
        /// </summary>
        static int m_FillStartAtRow = 0;

        /// <summary>
        /// Starts as "N" and is independent of FillAtTheBeg, FillAtTheEnd and FillStartAtRow.
        /// </summary>
        static string m_FillOutside = "N";
        public static string FillOutside
        {
            get
            {
                return m_FillOutside;
            }
            set
            {
                m_FillOutside = value;
            }
        }

        /// <summary>
        /// Reads and writes m_FillStartAtRow, declared above FillOutside. Any int is accepted, with
        /// no lower or upper bound.
        /// </summary>
        public static int FillStartAtRow
        {
            get
            {
                return m_FillStartAtRow;
            }
            set
            {
                m_FillStartAtRow = value;
            }
        }

        //For Delete
        static string m_DeleteAtTheBeg = "N";
        /// <summary>
        /// Starts as "N". It follows the same pattern as the add and fill flags, with no validation
        /// in the setter.
        /// </summary>
        public static string DeleteAtTheBeg
        {
            get
            {
                return m_DeleteAtTheBeg;
            }
            set
            {
                m_DeleteAtTheBeg = value;
            }
        }
        /// <summary>
        /// Independent of DeleteAtTheBeg; both delete flags can be set to any string at once.
        /// </summary>
        static string m_DeleteAtTheEnd = "N";
        public static string DeleteAtTheEnd
        {
            get
            {
                return m_DeleteAtTheEnd;
            }
            set
            {
                m_DeleteAtTheEnd = value;
            }
        }

        //For Heading
        static string m_Group1Key = "";
        /// <summary>
        /// Starts as an empty string rather than null, as do Group2Key and Group3Key. Instance
        /// methods can therefore be called on it before any set without a null reference.
        /// </summary>
        public static string Group1Key
        {
            get
            {
                return m_Group1Key;
            }
            set
            {
                m_Group1Key = value;
            }
        }
        /// <summary>
        /// Has no initializer, so it reads as null until set. It holds a single string, whereas
        /// Group2HeaderText and Group3HeaderText hold string arrays, so code handling all three
        /// levels cannot treat them the same way.
        /// </summary>
        static string m_Group1HeaderText;
        public static string Group1HeaderText
        {
            get
            {
                return m_Group1HeaderText;
            }
            set
            {
                m_Group1HeaderText = value;
            }
        }
        /// <summary>
        /// The getter returns the stored array itself, and the setter keeps the reference it
        /// receives. Changing an element through any reference after setting is therefore seen by
        /// every later reader.
        /// </summary>
        static string[] m_Group1HeaderTextPosition;
        public static string[] Group1HeaderTextPosition
        {
            get
            {
                return m_Group1HeaderTextPosition;
            }
            set
            {
                m_Group1HeaderTextPosition = value;
            }
        }
        /// <summary>
        /// A separate array from Group1HeaderTextPosition. Nothing here derives one from the other
        /// or keeps their lengths equal, so a caller that needs both must set both.
        /// </summary>
        static string[] m_Group1HeaderTextPositionNumeric;
        public static string[] Group1HeaderTextPositionNumeric
        {
            get
            {
                return m_Group1HeaderTextPositionNumeric;
            }
            set
            {
                m_Group1HeaderTextPositionNumeric = value;
            }
        }
        /// <summary>
        /// Null until set. Unlike the position settings beside it, it holds one address string
        /// rather than an array.
        /// </summary>
        static string m_Group1HeaderTextCellStyleAddress;
        public static string Group1HeaderTextCellStyleAddress
        {
            get
            {
                return m_Group1HeaderTextCellStyleAddress;
            }
            set
            {
                m_Group1HeaderTextCellStyleAddress = value;
            }
        }

        //For Footer
        static string m_Group1FooterText;
        /// <summary>
        /// Like Group1HeaderText, this is a single string, whereas the group 2 and group 3 footer
        /// texts are arrays.
        /// </summary>
        public static string Group1FooterText
        {
            get
            {
                return m_Group1FooterText;
            }
            set
            {
                m_Group1FooterText = value;
            }
        }
        /// <summary>
        /// Null until set. The array is shared by reference, so later edits to its elements affect
        /// every reader.
        /// </summary>
        static string[] m_Group1FooterTextPosition;
        public static string[] Group1FooterTextPosition
        {
            get
            {
                return m_Group1FooterTextPosition;
            }
            set
            {
                m_Group1FooterTextPosition = value;
            }
        }
        /// <summary>
        /// Stored independently of Group1FooterTextPosition, with no check that the two arrays line
        /// up.
        /// </summary>
        static string[] m_Group1FooterTextPositionNumeric;
        public static string[] Group1FooterTextPositionNumeric
        {
            get
            {
                return m_Group1FooterTextPositionNumeric;
            }
            set
            {
                m_Group1FooterTextPositionNumeric = value;
            }
        }
        /// <summary>
        /// One style address for the group 1 footer text, null until assigned.
        /// </summary>
        static string m_Group1FooterTextCellStyleAddress;
        public static string Group1FooterTextCellStyleAddress
        {
            get
            {
                return m_Group1FooterTextCellStyleAddress;
            }
            set
            {
                m_Group1FooterTextCellStyleAddress = value;
            }
        }

        //For total
        static string[] m_Group1TotalColumnName;
        /// <summary>
        /// Null until set. This array sits alongside the single Group1TotalFunctionName and the
        /// separate Group1TotalColumnPosition array further down.
        /// </summary>
        public static string[] Group1TotalColumnName
        {
            get
            {
                return m_Group1TotalColumnName;
            }
            set
            {
                m_Group1TotalColumnName = value;
            }
        }
        static string m_Group1TotalFunctionName;
        /// <summary>
        /// A single string beside the Group1TotalColumnName array. This class offers no per-column
        /// function setting for group 1.
        /// </summary>
        public static string Group1TotalFunctionName
        {
            get
            {
                return m_Group1TotalFunctionName;
            }
            set
            {
                m_Group1TotalFunctionName = value;
            }
        }
        static string m_Group1TotalCellStyleAddress;
        /// <summary>
        /// Null until set. It is distinct from Group1TotalNearCellStyleAddress declared later, and
        /// neither falls back to the other.
        /// </summary>
        public static string Group1TotalCellStyleAddress
        {
            get
            {
                return m_Group1TotalCellStyleAddress;
            }
            set
            {
                m_Group1TotalCellStyleAddress = value;
            }
        }
        static string[] m_Group1SuppressIfDuplicateColumnName;
        /// <summary>
        /// Separate from the top-level SuppressColumnNameIfDuplicated and from the group 2 and
        /// group 3 lists. No list is merged with another here.
        /// </summary>
        public static string[] Group1SuppressIfDuplicateColumnName
        {
            get
            {
                return m_Group1SuppressIfDuplicateColumnName;
            }
            set
            {
                m_Group1SuppressIfDuplicateColumnName = value;
            }
        }
        static int m_Group1SpacingBeforeHeader = 0;
        /// <summary>
        /// All four group 1 spacing values start at 0 and accept any int, negatives included.
        /// </summary>
        public static int Group1SpacingBeforeHeader
        {
            get
            {
                return m_Group1SpacingBeforeHeader;
            }
            set
            {
                m_Group1SpacingBeforeHeader = value;
            }
        }
        static int m_Group1SpacingAfterHeader = 0;
        /// <summary>
        /// Stored independently of Group1SpacingBeforeHeader; setting one spacing leaves the others
        /// unchanged.
        /// </summary>
        public static int Group1SpacingAfterHeader
        {
            get
            {
                return m_Group1SpacingAfterHeader;
            }
            set
            {
                m_Group1SpacingAfterHeader = value;
            }
        }
        static int m_Group1SpacingBeforeFooter = 0;
        /// <summary>
        /// Starts at 0, like the other group 1 spacing settings.
        /// </summary>
        public static int Group1SpacingBeforeFooter
        {
            get
            {
                return m_Group1SpacingBeforeFooter;
            }
            set
            {
                m_Group1SpacingBeforeFooter = value;
            }
        }

        static int m_Group1SpacingAfterFooter = 0;
        /// <summary>
        /// The last of the four group 1 spacing ints. None of them is clamped or derived from
        /// another.
        /// </summary>
        public static int Group1SpacingAfterFooter
        {
            get
            {
                return m_Group1SpacingAfterFooter;
            }
            set
            {
                m_Group1SpacingAfterFooter = value;
            }
        }

        /// <summary>
        /// Starts as an empty string, like Group1Key and Group3Key. The three keys are independent
        /// fields with no ordering enforced between them.
        /// </summary>
        static string m_Group2Key = "";
        public static string Group2Key
        {
            get
            {
                return m_Group2Key;
            }
            set
            {
                m_Group2Key = value;
            }
        }

        static string[] m_Group2HeaderText;
        /// <summary>
        /// Unlike Group1HeaderText, this is a string array, so a caller moving code between group
        /// levels must switch between a single string and an array.
        /// </summary>
        public static string[] Group2HeaderText
        {
            get
            {
                return m_Group2HeaderText;
            }
            set
            {
                m_Group2HeaderText = value;
            }
        }
        static string[] m_Group2HeaderTextPosition;
        /// <summary>
        /// Stored by reference with no copy. Null until set.
        /// </summary>
        public static string[] Group2HeaderTextPosition
        {
            get
            {
                return m_Group2HeaderTextPosition;
            }
            set
            {
                m_Group2HeaderTextPosition = value;
            }
        }
        static string[] m_Group2HeaderTextPositionNumeric;
        /// <summary>
        /// Kept separately from Group2HeaderTextPosition; the two arrays can differ in length.
        /// </summary>
        public static string[] Group2HeaderTextPositionNumeric
        {
            get
            {
                return m_Group2HeaderTextPositionNumeric;
            }
            set
            {
                m_Group2HeaderTextPositionNumeric = value;
            }
        }
        static string m_Group2HeaderTextCellStyleAddress;
        /// <summary>
        /// One style address string for the group 2 header text, null until set.
        /// </summary>
        public static string Group2HeaderTextCellStyleAddress
        {
            get
            {
                return m_Group2HeaderTextCellStyleAddress;
            }
            set
            {
                m_Group2HeaderTextCellStyleAddress = value;
            }
        }

        //For Footer
        static string[] m_Group2FooterText;
        /// <summary>
        /// An array, matching Group3FooterText but not the single-string Group1FooterText.
        /// </summary>
        public static string[] Group2FooterText
        {
            get
            {
                return m_Group2FooterText;
            }
            set
            {
                m_Group2FooterText = value;
            }
        }
        static string[] m_Group2FooterTextPosition;
        /// <summary>
        /// Null until set. Edits to the array's elements after it is set are visible to every
        /// reader.
        /// </summary>
        public static string[] Group2FooterTextPosition
        {
            get
            {
                return m_Group2FooterTextPosition;
            }
            set
            {
                m_Group2FooterTextPosition = value;
            }
        }
        static string[] m_Group2FooterTextPositionNumeric;
        /// <summary>
        /// Not derived from Group2FooterTextPosition; each array must be set on its own.
        /// </summary>
        public static string[] Group2FooterTextPositionNumeric
        {
            get
            {
                return m_Group2FooterTextPositionNumeric;
            }
            set
            {
                m_Group2FooterTextPositionNumeric = value;
            }
        }
        static string m_Group2FooterTextCellStyleAddress;
        /// <summary>
        /// Null until set. This is a single address, not a list.
        /// </summary>
        public static string Group2FooterTextCellStyleAddress
        {
            get
            {
                return m_Group2FooterTextCellStyleAddress;
            }
            set
            {
                m_Group2FooterTextCellStyleAddress = value;
            }
        }

        //For total
        static string[] m_Group2TotalColumnName;
        /// <summary>
        /// Null until set. It pairs by name with Group2TotalColumnPosition, but the two arrays are
        /// set separately.
        /// </summary>
        public static string[] Group2TotalColumnName
        {
            get
            {
                return m_Group2TotalColumnName;
            }
            set
            {
                m_Group2TotalColumnName = value;
            }
        }
        static string m_Group2TotalFunctionName;
        /// <summary>
        /// One function name string for group 2, alongside the column-name array.
        /// </summary>
        public static string Group2TotalFunctionName
        {
            get
            {
                return m_Group2TotalFunctionName;
            }
            set
            {
                m_Group2TotalFunctionName = value;
            }
        }
        static string m_Group2TotalCellStyleAddress;
        /// <summary>
        /// Distinct from Group2TotalNearCellStyleAddress. Setting one does not fill in the other.
        /// </summary>
        public static string Group2TotalCellStyleAddress
        {
            get
            {
                return m_Group2TotalCellStyleAddress;
            }
            set
            {
                m_Group2TotalCellStyleAddress = value;
            }
        }

        static string[] m_Group2SuppressIfDuplicateColumnName;
        /// <summary>
        /// Group 2's own suppress list, separate from the group 1, group 3 and top-level lists.
        /// </summary>
        public static string[] Group2SuppressIfDuplicateColumnName
        {
            get
            {
                return m_Group2SuppressIfDuplicateColumnName;
            }
            set
            {
                m_Group2SuppressIfDuplicateColumnName = value;
            }
        }
        static int m_Group2SpacingBeforeHeader = 0;
        /// <summary>
        /// Starts at 0 and accepts any int value.
        /// </summary>
        public static int Group2SpacingBeforeHeader
        {
            get
            {
                return m_Group2SpacingBeforeHeader;
            }
            set
            {
                m_Group2SpacingBeforeHeader = value;
            }
        }
        static int m_Group2SpacingAfterHeader = 0;
        /// <summary>
        /// Independent of the other three group 2 spacing values.
        /// </summary>
        public static int Group2SpacingAfterHeader
        {
            get
            {
                return m_Group2SpacingAfterHeader;
            }
            set
            {
                m_Group2SpacingAfterHeader = value;
            }
        }
        static int m_Group2SpacingBeforeFooter = 0;
        /// <summary>
        /// Starts at 0, matching the defaults of every spacing setting in this class.
        /// </summary>
        public static int Group2SpacingBeforeFooter
        {
            get
            {
                return m_Group2SpacingBeforeFooter;
            }
            set
            {
                m_Group2SpacingBeforeFooter = value;
            }
        }

        static int m_Group2SpacingAfterFooter = 0;
        /// <summary>
        /// The last group 2 spacing value, with no bound checks.
        /// </summary>
        public static int Group2SpacingAfterFooter
        {
            get
            {
                return m_Group2SpacingAfterFooter;
            }
            set
            {
                m_Group2SpacingAfterFooter = value;
            }
        }


        static string m_Group3Key = "";
        /// <summary>
        /// Starts as an empty string, matching Group1Key and Group2Key.
        /// </summary>
        public static string Group3Key
        {
            get
            {
                return m_Group3Key;
            }
            set
            {
                m_Group3Key = value;
            }
        }

        static string[] m_Group3HeaderText;

        /// <summary>
        /// Backed by m_Group3HeaderText declared just above. It is an array, like Group2HeaderText.
        /// </summary>
        public static string[] Group3HeaderText
        {
            get
            {
                return m_Group3HeaderText;
            }
            set
            {
                m_Group3HeaderText = value;
            }
        }
        static string[] m_Group3HeaderTextPosition;
        /// <summary>
        /// Stored by reference. Null until set.
        /// </summary>
        public static string[] Group3HeaderTextPosition
        {
            get
            {
                return m_Group3HeaderTextPosition;
            }
            set
            {
                m_Group3HeaderTextPosition = value;
            }
        }
        static string[] m_Group3HeaderTextPositionNumeric;
        /// <summary>
        /// Set separately from Group3HeaderTextPosition, with no length check between the two.
        /// </summary>
        public static string[] Group3HeaderTextPositionNumeric
        {
            get
            {
                return m_Group3HeaderTextPositionNumeric;
            }
            set
            {
                m_Group3HeaderTextPositionNumeric = value;
            }
        }
        static string m_Group3HeaderTextCellStyleAddress;
        /// <summary>
        /// One style address string for the group 3 header text.
        /// </summary>
        public static string Group3HeaderTextCellStyleAddress
        {
            get
            {
                return m_Group3HeaderTextCellStyleAddress;
            }
            set
            {
                m_Group3HeaderTextCellStyleAddress = value;
            }
        }

        //For Footer
        static string[] m_Group3FooterText;
        /// <summary>
        /// An array, the same shape as Group2FooterText.
        /// </summary>
        public static string[] Group3FooterText
        {
            get
            {
                return m_Group3FooterText;
            }
            set
            {
                m_Group3FooterText = value;
            }
        }
        static string[] m_Group3FooterTextPosition;
        /// <summary>
        /// Null until set, and shared by reference with whoever assigned it.
        /// </summary>
        public static string[] Group3FooterTextPosition
        {
            get
            {
                return m_Group3FooterTextPosition;
            }
            set
            {
                m_Group3FooterTextPosition = value;
            }
        }
        static string[] m_Group3FooterTextPositionNumeric;
        /// <summary>
        /// Independent of Group3FooterTextPosition.
        /// </summary>
        public static string[] Group3FooterTextPositionNumeric
        {
            get
            {
                return m_Group3FooterTextPositionNumeric;
            }
            set
            {
                m_Group3FooterTextPositionNumeric = value;
            }
        }
        static string m_Group3FooterTextCellStyleAddress;
        /// <summary>
        /// Null until set.
        /// </summary>
        public static string Group3FooterTextCellStyleAddress
        {
            get
            {
                return m_Group3FooterTextCellStyleAddress;
            }
            set
            {
                m_Group3FooterTextCellStyleAddress = value;
            }
        }

        //For total
        static string[] m_Group3TotalColumnName;
        /// <summary>
        /// Null until set. Its matching position array, Group3TotalColumnPosition, is declared
        /// further down.
        /// </summary>
        public static string[] Group3TotalColumnName
        {
            get
            {
                return m_Group3TotalColumnName;
            }
            set
            {
                m_Group3TotalColumnName = value;
            }
        }
        static string m_Group3TotalFunctionName;
        /// <summary>
        /// A single function name string for group 3.
        /// </summary>
        public static string Group3TotalFunctionName
        {
            get
            {
                return m_Group3TotalFunctionName;
            }
            set
            {
                m_Group3TotalFunctionName = value;
            }
        }
        static string m_Group3TotalCellStyleAddress;
        /// <summary>
        /// Separate from Group3TotalNearCellStyleAddress.
        /// </summary>
        public static string Group3TotalCellStyleAddress
        {
            get
            {
                return m_Group3TotalCellStyleAddress;
            }
            set
            {
                m_Group3TotalCellStyleAddress = value;
            }
        }
        static string[] m_Group3SuppressIfDuplicateColumnName;
        /// <summary>
        /// Group 3's own suppress list, independent of the other levels.
        /// </summary>
        public static string[] Group3SuppressIfDuplicateColumnName
        {
            get
            {
                return m_Group3SuppressIfDuplicateColumnName;
            }
            set
            {
                m_Group3SuppressIfDuplicateColumnName = value;
            }
        }
        static int m_Group3SpacingBeforeHeader = 0;
        /// <summary>
        /// Starts at 0, like every group spacing value.
        /// </summary>
        public static int Group3SpacingBeforeHeader
        {
            get
            {
                return m_Group3SpacingBeforeHeader;
            }
            set
            {
                m_Group3SpacingBeforeHeader = value;
            }
        }

        static int m_Group3SpacingAfterHeader = 0;
        /// <summary>
        /// Independent of the other group 3 spacing values.
        /// </summary>
        public static int Group3SpacingAfterHeader
        {
            get
            {
                return m_Group3SpacingAfterHeader;
            }
            set
            {
                m_Group3SpacingAfterHeader = value;
            }
        }
        static int m_Group3SpacingBeforeFooter = 0;
        /// <summary>
        /// Starts at 0 and accepts negatives.
        /// </summary>
        public static int Group3SpacingBeforeFooter
        {
            get
            {
                return m_Group3SpacingBeforeFooter;
            }
            set
            {
                m_Group3SpacingBeforeFooter = value;
            }
        }

        static int m_Group3SpacingAfterFooter = 0;
        /// <summary>
        /// The last group 3 spacing value. Four spacing ints exist for each of the three groups.
        /// </summary>
        public static int Group3SpacingAfterFooter
        {
            get
            {
                return m_Group3SpacingAfterFooter;
            }
            set
            {
                m_Group3SpacingAfterFooter = value;
            }
        }

        //Grand total
        static string m_GrandTotalText;
        /// <summary>
        /// Null until set. Grand total text is a single string, like Group1HeaderText.
        /// </summary>
        public static string GrandTotalText
        {
            get
            {
                return m_GrandTotalText;
            }
            set
            {
                m_GrandTotalText = value;
            }
        }

        static string m_GrandTotalTextPosition = "";
        /// <summary>
        /// Starts as an empty string rather than null. It is a single string, whereas the group
        /// header and footer positions are arrays.
        /// </summary>
        public static string GrandTotalTextPosition
        {
            get
            {
                return m_GrandTotalTextPosition;
            }
            set
            {
                m_GrandTotalTextPosition = value;
            }
        }
        static string m_GrandTotalTextCellStyleAddress;
        /// <summary>
        /// Null until set.
        /// </summary>
        public static string GrandTotalTextCellStyleAddress
        {
            get
            {
                return m_GrandTotalTextCellStyleAddress;
            }
            set
            {
                m_GrandTotalTextCellStyleAddress = value;
            }
        }

        //For total
        static string[] m_GrandTotalColumnName;
        /// <summary>
        /// Null until set. It is paired by name with GrandTotalColumnPosition, but stored
        /// separately from it.
        /// </summary>
        public static string[] GrandTotalColumnName
        {
            get
            {
                return m_GrandTotalColumnName;
            }
            set
            {
                m_GrandTotalColumnName = value;
            }
        }
        static string m_GrandTotalFunctionName;
        /// <summary>
        /// One function name string for the grand total, with no per-column variant.
        /// </summary>
        public static string GrandTotalFunctionName
        {
            get
            {
                return m_GrandTotalFunctionName;
            }
            set
            {
                m_GrandTotalFunctionName = value;
            }
        }
        static string m_GrandTotalCellStyleAddress;
        /// <summary>
        /// Distinct from GrandTotalTextCellStyleAddress above; the two addresses are set
        /// independently.
        /// </summary>
        public static string GrandTotalCellStyleAddress
        {
            get
            {
                return m_GrandTotalCellStyleAddress;
            }
            set
            {
                m_GrandTotalCellStyleAddress = value;
            }
        }

        //Grand total
        static int m_GrandTotalSpacingBefore = 0;
        /// <summary>
        /// The only grand total spacing value, where each group level has four. It starts at 0.
        /// </summary>
        public static int GrandTotalSpacingBefore
        {
            get
            {
                return m_GrandTotalSpacingBefore;
            }
            set
            {
                m_GrandTotalSpacingBefore = value;
            }
        }
        //For Data
        static string m_DataSort;
        /// <summary>
        /// Null until set. It is stored as a single string, and its format is not checked here.
        /// </summary>
        public static string DataSort
        {
            get
            {
                return m_DataSort;
            }
            set
            {
                m_DataSort = value;
            }
        }
        static string m_DataFilter;
        /// <summary>
        /// Null until set and independent of DataSort.
        /// </summary>
        public static string DataFilter
        {
            get
            {
                return m_DataFilter;
            }
            set
            {
                m_DataFilter = value;
            }
        }
        static string[] m_SuppressColumnNameIfDuplicated;
        /// <summary>
        /// Separate from SuppressColumnName and from the per-group suppress lists.
        /// </summary>
        public static string[] SuppressColumnNameIfDuplicated
        {
            get
            {
                return m_SuppressColumnNameIfDuplicated;
            }
            set
            {
                m_SuppressColumnNameIfDuplicated = value;
            }
        }
        static string[] m_SuppressColumnName;
        /// <summary>
        /// Null until set. None of the suppress arrays in this class is combined with another.
        /// </summary>
        public static string[] SuppressColumnName
        {
            get
            {
                return m_SuppressColumnName;
            }
            set
            {
                m_SuppressColumnName = value;
            }
        }


        static string m_MailMergeTemplateSheetName;
        /// <summary>
        /// Null until set. The mail-merge names below are independent strings with no cross-checks.
        /// </summary>
        public static string MailMergeTemplateSheetName
        {
            get
            {
                return m_MailMergeTemplateSheetName;
            }
            set
            {
                m_MailMergeTemplateSheetName = value;
            }
        }
        static string m_MailMergeNewSheetName;
        /// <summary>
        /// Null until set. Nothing here requires it to differ from MailMergeTemplateSheetName.
        /// </summary>
        public static string MailMergeNewSheetName
        {
            get
            {
                return m_MailMergeNewSheetName;
            }
            set
            {
                m_MailMergeNewSheetName = value;
            }
        }
        static string m_MailMergeParentTableName;
        /// <summary>
        /// Null until set and stored separately from MailMergeSubReportTableName.
        /// </summary>
        public static string MailMergeParentTableName
        {
            get
            {
                return m_MailMergeParentTableName;
            }
            set
            {
                m_MailMergeParentTableName = value;
            }
        }
        static string m_MailMergeSubReportTableName;
        /// <summary>
        /// Null until set.
        /// </summary>
        public static string MailMergeSubReportTableName
        {
            get
            {
                return m_MailMergeSubReportTableName;
            }
            set
            {
                m_MailMergeSubReportTableName = value;
            }
        }
        static string m_MailMergePrimaryKey;
        /// <summary>
        /// Separate from the top-level PrimaryKey and PrimaryGroupKey; setting one does not change
        /// the others.
        /// </summary>
        public static string MailMergePrimaryKey
        {
            get
            {
                return m_MailMergePrimaryKey;
            }
            set
            {
                m_MailMergePrimaryKey = value;
            }
        }
        static int m_MailMergeIntervalCopy = 0;
        /// <summary>
        /// Starts at 0 and accepts any int.
        /// </summary>
        public static int MailMergeIntervalCopy
        {
            get
            {
                return m_MailMergeIntervalCopy;
            }
            set
            {
                m_MailMergeIntervalCopy = value;
            }
        }

        static string m_MailMergeUpdateFormula = "Y";
        /// <summary>
        /// Starts as "Y". It is one of only three flags in this class with that default, the others
        /// being AddNewRow and AppendRecordNotFound.
        /// </summary>
        public static string MailMergeUpdateFormula
        {
            get
            {
                return m_MailMergeUpdateFormula;
            }
            set
            {
                m_MailMergeUpdateFormula = value;
            }
        }

        static string m_ProtectSheet = "N";
        /// <summary>
        /// Starts as "N" and is independent of Password; changing either leaves the other as it
        /// was.
        /// </summary>
        public static string ProtectSheet
        {
            get
            {
                return m_ProtectSheet;
            }
            set
            {
                m_ProtectSheet = value;
            }
        }
        static string m_Password = string.Empty;
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        public static string Password
        {
            get
            {
                return m_Password;
            }
            set
            {
                m_Password = value;
            }
        }
        static string m_GroupBy;
        /// <summary>
        /// Null until set. It is not linked to the Group1Key, Group2Key or Group3Key values.
        /// </summary>
        public static string GroupBy
        {
            get
            {
                return m_GroupBy;
            }
            set
            {
                m_GroupBy = value;
            }
        }
        static string m_PrimaryKey;
        /// <summary>
        /// Null until set.
        /// </summary>
        public static string PrimaryKey
        {
            get
            {
                return m_PrimaryKey;
            }
            set
            {
                m_PrimaryKey = value;
            }
        }
        static string m_PrimaryGroupKey;
        /// <summary>
        /// Null until set and separate from PrimaryKey.
        /// </summary>
        public static string PrimaryGroupKey
        {
            get
            {
                return m_PrimaryGroupKey;
            }
            set
            {
                m_PrimaryGroupKey = value;
            }
        }
        static string m_TransposeBy = "";
        /// <summary>
        /// Each transpose setting starts as an empty string rather than null. None of them is
        /// derived from another.
        /// </summary>
        public static string TransposeBy
        {
            get
            {
                return m_TransposeBy;
            }
            set
            {
                m_TransposeBy = value;
            }
        }
        static string m_TransposePivotBy = "";
        /// <summary>
        /// Independent of TransposeBy.
        /// </summary>
        public static string TransposePivotBy
        {
            get
            {
                return m_TransposePivotBy;
            }
            set
            {
                m_TransposePivotBy = value;
            }
        }
        static string m_TransposeSortBy = "";
        /// <summary>
        /// Empty until set.
        /// </summary>
        public static string TransposeSortBy
        {
            get
            {
                return m_TransposeSortBy;
            }
            set
            {
                m_TransposeSortBy = value;
            }
        }

        static string m_TransposeColumnTitle = "";
        /// <summary>
        /// Empty until set and separate from TransposeColumnGroupTitle.
        /// </summary>
        public static string TransposeColumnTitle
        {
            get
            {
                return m_TransposeColumnTitle;
            }
            set
            {
                m_TransposeColumnTitle = value;
            }
        }

        static string m_TransposeColumnGroupTitle = "";
        /// <summary>
        /// Empty until set.
        /// </summary>
        public static string TransposeColumnGroupTitle
        {
            get
            {
                return m_TransposeColumnGroupTitle;
            }
            set
            {
                m_TransposeColumnGroupTitle = value;
            }
        }

        static string m_TransposeColumnGroupKey = "";
        /// <summary>
        /// Empty until set. This is the last of six transpose strings that share the same default.
        /// </summary>
        public static string TransposeColumnGroupKey
        {
            get
            {
                return m_TransposeColumnGroupKey;
            }
            set
            {
                m_TransposeColumnGroupKey = value;
            }
        }

        static string[] m_Group1TotalColumnPosition;
        /// <summary>
        /// Null until set. It pairs by name with Group1TotalColumnName, but nothing keeps the two
        /// arrays the same length or order.
        /// </summary>
        public static string[] Group1TotalColumnPosition
        {
            get
            {
                return m_Group1TotalColumnPosition;
            }
            set
            {
                m_Group1TotalColumnPosition = value;
            }
        }
        static string[] m_Group2TotalColumnPosition;
        /// <summary>
        /// The same pattern for group 2: stored by reference with no link to Group2TotalColumnName.
        /// </summary>
        public static string[] Group2TotalColumnPosition
        {
            get
            {
                return m_Group2TotalColumnPosition;
            }
            set
            {
                m_Group2TotalColumnPosition = value;
            }
        }
        static string[] m_Group3TotalColumnPosition;
        /// <summary>
        /// The same pattern for group 3.
        /// </summary>
        public static string[] Group3TotalColumnPosition
        {
            get
            {
                return m_Group3TotalColumnPosition;
            }
            set
            {
                m_Group3TotalColumnPosition = value;
            }
        }
        static string[] m_GrandTotalColumnPosition;
        /// <summary>
        /// Null until set. It is stored independently of GrandTotalColumnName.
        /// </summary>
        public static string[] GrandTotalColumnPosition
        {
            get
            {
                return m_GrandTotalColumnPosition;
            }
            set
            {
                m_GrandTotalColumnPosition = value;
            }
        }
        static string m_Group1TotalNearCellStyleAddress;
        /// <summary>
        /// Null until set. It is a second style address beside Group1TotalCellStyleAddress, with no
        /// fallback between them.
        /// </summary>
        public static string Group1TotalNearCellStyleAddress
        {
            get
            {
                return m_Group1TotalNearCellStyleAddress;
            }
            set
            {
                m_Group1TotalNearCellStyleAddress = value;
            }
        }
        static string m_Group2TotalNearCellStyleAddress;
        /// <summary>
        /// The group 2 counterpart, also null until set.
        /// </summary>
        public static string Group2TotalNearCellStyleAddress
        {
            get
            {
                return m_Group2TotalNearCellStyleAddress;
            }
            set
            {
                m_Group2TotalNearCellStyleAddress = value;
            }
        }
        static string m_Group3TotalNearCellStyleAddress;
        /// <summary>
        /// The group 3 counterpart, also null until set.
        /// </summary>
        public static string Group3TotalNearCellStyleAddress
        {
            get
            {
                return m_Group3TotalNearCellStyleAddress;
            }
            set
            {
                m_Group3TotalNearCellStyleAddress = value;
            }
        }

        //For Group 1 balance
        static string[] m_Group1BalanceColumnFormula;
        /// <summary>
        /// Null until set. It is stored separately from Group1BalanceColumnPosition, so matching
        /// formulas to positions is left to readers.
        /// </summary>
        public static string[] Group1BalanceColumnFormula
        {
            get
            {
                return m_Group1BalanceColumnFormula;
            }
            set
            {
                m_Group1BalanceColumnFormula = value;
            }
        }

        static string[] m_Group1BalanceColumnPosition;
        /// <summary>
        /// The array reference is kept exactly as assigned.
        /// </summary>
        public static string[] Group1BalanceColumnPosition
        {
            get
            {
                return m_Group1BalanceColumnPosition;
            }
            set
            {
                m_Group1BalanceColumnPosition = value;
            }
        }
        static int m_Group1SpacingBeforeBalance = 0;
        /// <summary>
        /// Starts at 0, like the total spacing values, and accepts any int.
        /// </summary>
        public static int Group1SpacingBeforeBalance
        {
            get
            {
                return m_Group1SpacingBeforeBalance;
            }
            set
            {
                m_Group1SpacingBeforeBalance = value;
            }
        }

        static string m_Group1BalanceCellStyleAddress;
        /// <summary>
        /// Null until set.
        /// </summary>
        public static string Group1BalanceCellStyleAddress
        {
            get
            {
                return m_Group1BalanceCellStyleAddress;
            }
            set
            {
                m_Group1BalanceCellStyleAddress = value;
            }
        }

        static string m_Group1BalanceText;
        /// <summary>
        /// Null until set. It is a single string.
        /// </summary>
        public static string Group1BalanceText
        {
            get
            {
                return m_Group1BalanceText;
            }
            set
            {
                m_Group1BalanceText = value;
            }
        }
        static string m_Group1BalanceTextPosition = "";
        /// <summary>
        /// Starts as an empty string. It is a single position rather than an array, like
        /// GrandTotalTextPosition.
        /// </summary>
        public static string Group1BalanceTextPosition
        {
            get
            {
                return m_Group1BalanceTextPosition;
            }
            set
            {
                m_Group1BalanceTextPosition = value;
            }
        }
        static string m_Group1BalanceTextCellStyleAddress;
        /// <summary>
        /// Null until set and separate from Group1BalanceCellStyleAddress.
        /// </summary>
        public static string Group1BalanceTextCellStyleAddress
        {
            get
            {
                return m_Group1BalanceTextCellStyleAddress;
            }
            set
            {
                m_Group1BalanceTextCellStyleAddress = value;
            }
        }


        static string[] m_Group2BalanceColumnFormula;
        /// <summary>
        /// The group 2 balance formulas: null until set and independent of the group 1 array.
        /// </summary>
        public static string[] Group2BalanceColumnFormula
        {
            get
            {
                return m_Group2BalanceColumnFormula;
            }
            set
            {
                m_Group2BalanceColumnFormula = value;
            }
        }

        static string[] m_Group2BalanceColumnPosition;
        /// <summary>
        /// Stored separately from Group2BalanceColumnFormula.
        /// </summary>
        public static string[] Group2BalanceColumnPosition
        {
            get
            {
                return m_Group2BalanceColumnPosition;
            }
            set
            {
                m_Group2BalanceColumnPosition = value;
            }
        }
        static int m_Group2SpacingBeforeBalance = 0;
        /// <summary>
        /// Starts at 0.
        /// </summary>
        public static int Group2SpacingBeforeBalance
        {
            get
            {
                return m_Group2SpacingBeforeBalance;
            }
            set
            {
                m_Group2SpacingBeforeBalance = value;
            }
        }

        static string m_Group2BalanceCellStyleAddress;
        /// <summary>
        /// Null until set.
        /// </summary>
        public static string Group2BalanceCellStyleAddress
        {
            get
            {
                return m_Group2BalanceCellStyleAddress;
            }
            set
            {
                m_Group2BalanceCellStyleAddress = value;
            }
        }

        static string m_Group2BalanceText;
        /// <summary>
        /// Null until set.
        /// </summary>
        public static string Group2BalanceText
        {
            get
            {
                return m_Group2BalanceText;
            }
            set
            {
                m_Group2BalanceText = value;
            }
        }
        static string m_Group2BalanceTextPosition = "";
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        public static string Group2BalanceTextPosition
        {
            get
            {
                return m_Group2BalanceTextPosition;
            }
            set
            {
                m_Group2BalanceTextPosition = value;
            }
        }
        static string m_Group2BalanceTextCellStyleAddress;
        /// <summary>
        /// Null until set.
        /// </summary>
        public static string Group2BalanceTextCellStyleAddress
        {
            get
            {
                return m_Group2BalanceTextCellStyleAddress;
            }
            set
            {
                m_Group2BalanceTextCellStyleAddress = value;
            }
        }


        static string[] m_Group3BalanceColumnFormula;
        /// <summary>
        /// The group 3 balance formulas, following the same pattern as groups 1 and 2.
        /// </summary>
        public static string[] Group3BalanceColumnFormula
        {
            get
            {
                return m_Group3BalanceColumnFormula;
            }
            set
            {
                m_Group3BalanceColumnFormula = value;
            }
        }

        static string[] m_Group3BalanceColumnPosition;
        /// <summary>
        /// Not tied in length to Group3BalanceColumnFormula.
        /// </summary>
        public static string[] Group3BalanceColumnPosition
        {
            get
            {
                return m_Group3BalanceColumnPosition;
            }
            set
            {
                m_Group3BalanceColumnPosition = value;
            }
        }
        static int m_Group3SpacingBeforeBalance = 0;
        /// <summary>
        /// Starts at 0.
        /// </summary>
        public static int Group3SpacingBeforeBalance
        {
            get
            {
                return m_Group3SpacingBeforeBalance;
            }
            set
            {
                m_Group3SpacingBeforeBalance = value;
            }
        }

        static string m_Group3BalanceCellStyleAddress;
        /// <summary>
        /// Null until set.
        /// </summary>
        public static string Group3BalanceCellStyleAddress
        {
            get
            {
                return m_Group3BalanceCellStyleAddress;
            }
            set
            {
                m_Group3BalanceCellStyleAddress = value;
            }
        }

        static string m_Group3BalanceText;
        /// <summary>
        /// Null until set.
        /// </summary>
        public static string Group3BalanceText
        {
            get
            {
                return m_Group3BalanceText;
            }
            set
            {
                m_Group3BalanceText = value;
            }
        }
        static string m_Group3BalanceTextPosition = "";
        /// <summary>
        /// Starts as an empty string, like the other balance text positions.
        /// </summary>
        public static string Group3BalanceTextPosition
        {
            get
            {
                return m_Group3BalanceTextPosition;
            }
            set
            {
                m_Group3BalanceTextPosition = value;
            }
        }
        static string m_Group3BalanceTextCellStyleAddress;
        /// <summary>
        /// Null until set.
        /// </summary>
        public static string Group3BalanceTextCellStyleAddress
        {
            get
            {
                return m_Group3BalanceTextCellStyleAddress;
            }
            set
            {
                m_Group3BalanceTextCellStyleAddress = value;
            }
        }


        static string[] m_GrandBalanceColumnFormula;
        /// <summary>
        /// The grand balance formulas, null until set.
        /// </summary>
        public static string[] GrandBalanceColumnFormula
        {
            get
            {
                return m_GrandBalanceColumnFormula;
            }
            set
            {
                m_GrandBalanceColumnFormula = value;
            }
        }

        static string[] m_GrandBalanceColumnPosition;
        /// <summary>
        /// Stored separately from GrandBalanceColumnFormula.
        /// </summary>
        public static string[] GrandBalanceColumnPosition
        {
            get
            {
                return m_GrandBalanceColumnPosition;
            }
            set
            {
                m_GrandBalanceColumnPosition = value;
            }
        }
        static int m_GrandSpacingBeforeBalance = 0;
        /// <summary>
        /// Starts at 0 and is separate from GrandTotalSpacingBefore.
        /// </summary>
        public static int GrandSpacingBeforeBalance
        {
            get
            {
                return m_GrandSpacingBeforeBalance;
            }
            set
            {
                m_GrandSpacingBeforeBalance = value;
            }
        }

        static string m_GrandBalanceCellStyleAddress;
        /// <summary>
        /// Null until set.
        /// </summary>
        public static string GrandBalanceCellStyleAddress
        {
            get
            {
                return m_GrandBalanceCellStyleAddress;
            }
            set
            {
                m_GrandBalanceCellStyleAddress = value;
            }
        }

        static string m_GrandBalanceText;
        /// <summary>
        /// Null until set.
        /// </summary>
        public static string GrandBalanceText
        {
            get
            {
                return m_GrandBalanceText;
            }
            set
            {
                m_GrandBalanceText = value;
            }
        }
        static string m_GrandBalanceTextPosition = "";
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        public static string GrandBalanceTextPosition
        {
            get
            {
                return m_GrandBalanceTextPosition;
            }
            set
            {
                m_GrandBalanceTextPosition = value;
            }
        }
        
        static string m_GrandBalanceTextCellStyleAddress;
        /// <summary>
        /// Null until set.
        /// </summary>
        public static string GrandBalanceTextCellStyleAddress
        {
            get
            {
                return m_GrandBalanceTextCellStyleAddress;
            }
            set
            {
                m_GrandBalanceTextCellStyleAddress = value;
            }
        }

        static int m_ActiveTab = -1;
        /// <summary>
        /// The only int setting that starts at -1 instead of 0. The setter accepts any int without
        /// a range check.
        /// </summary>
        public static int ActiveTab
        {
            get
            {
                return m_ActiveTab;
            }
            set
            {
                m_ActiveTab = value;
            }
        }

    }
}
