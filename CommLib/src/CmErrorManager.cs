/*
 * Maps each ErrorType value to a fixed user-facing message string and shows messages in Windows
 * Forms message boxes. GetErrorMessage is a plain lookup through one switch and holds no state.
 * The Show overloads either fill in defaults (OK button, information icon, first button as
 * default) and forward to a fuller overload, or do the display work themselves. Four overloads
 * call MessageBox.Show: two resolve the caption from a TlaPlugInType through
 * HelperFunctions.GetPlugInName, and two take the caption as a string. Every member used is
 * static, no call order is required, and Initialize does nothing but return 0.
 */
using System.Windows.Forms;
using CommLib.Utils;
using CommLib.Enums;

/// <summary>
/// Callers use the static members directly, with no instance. Constructing one only runs
/// Initialize, which has no effect.
/// </summary>
public class CmErrorManager
{

	/// <summary>
	/// Members are numbered from 0 upward in declaration order, so MSG_LOAD_FILE is 0,
	/// MSG_SAVE_FILE is 1, MSG_ADD_DATA_SOURCE is 2, and so on. Inserting a member anywhere but
	/// just before NUM_ERRORS shifts the value of every member after it. That matters to any code
	/// that stores these values or casts them to and from integers.
	/// </summary>
	public enum ErrorType
	{
		/// <summary>
		/// Explicitly set to 0. Each later member is one more than the one before it.
		/// </summary>
		MSG_LOAD_FILE = 0,
		MSG_SAVE_FILE,
		MSG_ADD_DATA_SOURCE,
		MSG_INVALID_DATA_WINDOW_NAME,
		MSG_DUPLICATE_DATA_WINDOW_NAME,
		MSG_DATA_WINDOW_NAME_IN_USE,
		MSG_LOAD_NEW_SETUP,
		MSG_DUPLICATE_SETUP,
		MSG_INVALID_SETUP_NAME,
		MSG_DELETE_SETUP,
		MSG_MODULE_INCOMPATIBLE,
		MSG_RENAME_SETUP,
		MSG_TYPE_A_NAME,
		MSG_FILE_OPEN_ERROR,
		MSG_NO_ACTIVE_MODULES,
		MSG_SELECTION_NOT_MADE,
		/// <summary>
		/// This member and MSG_NO_COMPONENT_DATA2 map to two pieces of one sentence rather than two
		/// full messages. The same holds for MSG_ERROR_LOADING_SETUP1 and 2 just below.
		/// </summary>
		MSG_NO_COMPONENT_DATA1,
		MSG_NO_COMPONENT_DATA2,
		MSG_ERROR_LOADING_SETUP1,
		MSG_ERROR_LOADING_SETUP2,
		MSG_FILE_NAME_TOO_LONG,
		MSG_FILE_READ_ONLY,
		MSG_CLOCK_QUAL_SELECTED,
		MSG_NO_CHANNELS_SELECTED,
		MSG_DEFAULT_SETUP,
		MSG_DEFAULT_SETUP2,
		MSG_RELOAD_CONFIGURATION,
		MSG_NO_COMPATIBLE_MODULES,
		MSG_NO_CHANNELS_SELECTED2,
		MSG_SELECT_SETUP_FOR_ANALYSIS,
		MSG_DEFAULT_AUTODESKEW,
		MSG_CLEAR_AUTODESKEW,
		MSG_RUN_DVW_BEFORE_APPLY,
		MSG_RUN_SHVW_BEFORE_APPLY,
		/// <summary>
		/// MSG_VIOLATION_COUNT maps to a label that expects a number after it, not to a complete
		/// message.
		/// </summary>
		MSG_VIOLATION_COUNT,
		MSG_DVW_ANALYSIS_ERROR,
		MSG_SHVW_ANALYSIS_ERROR,
		MSG_SYSTEM_BUSY,
		MSG_LA_MODULE_DISABLED,
		MSG_READONLY_AUTODESKEW_SETUP,
		MSG_LOAD_SUPPORT_PACKAGE,
		MSG_BAD_CHANNEL,
		MSG_SYSTEM_RUNNING,
		MSG_SAVE_SETUP_BEFORE_ANALYSIS,
		MSG_NO_CHANNELS_SELECTED_FOR_APPLY,
		MSG_LOAD_ERROR,
		MSG_SAVE_ERROR,
		MSG_NO_IVERIFY_COMPATIBLE_MODULES,
		MSG_HORIZONTAL_RANGE,
		MSG_VERTICAL_RANGE,
		MSG_CLOCK_QUAL_INIT,
		MSG_NO_CHANNELS_SELECTED3,
		MSG_ERROR_PERFORMING_IVERIFY,
		MSG_SCOPE_DISABLED,
		MSG_LA_MODULE_DISABLED2,
		MSG_NO_ACTIVE_SETUP,
		MSG_READ_ONLY_SETUP,
		MSG_SYSTEM_RUNNING2,
		MSG_NO_IVERIFY_SETUP,
		MSG_DEFAULT_IVERIFY_SETUP,
		MSG_DEFAULT_IVERIFY_SETUP2,
		MSG_CLEAR_IVERIFY_SETUP,
		MSG_NO_USER_DEFINED_NAMES,
		MSG_DESELECT_CHANNELS,
		MSG_NO_CHANNELS_SELECTED4,
		MSG_NO_QUAL_SELECTED,
		MSG_NO_CLOCK_SELECTED,
		MSG_NO_REAL_INSTRUMENT,
		MSG_IVERIFY_ANALYSIS_ERROR,
		MSG_CLOCK_QUAL_SAME,
		MSG_STATUS_GAP_BITS_AS_QUAL,
		MSG_STATUS_GAP_BITS_AS_CLOCK,
		MSG_NON_BANJO_MODULE_CHANNEL_AS_QUAL,
		MSG_NON_BANJO_MODULE_CHANNEL_AS_CLOCK,
		MSG_CLOCK_CANNOT_BE_ANALYZED,
		MSG_QUAL_CANNOT_BE_ANALYZED,
		MSG_CLOCK_QUAL_CANNOT_BE_ANALYZED,
		MSG_SELECT_QUALIFIER,
		MSG_SELECT_CLOCK_CHANNEL,
		MSG_VERTICAL_VALUES,
		MSG_HORIZONTAL_VALUES,
		MSG_VERT_HIST_MAX_TIME,
		MSG_VERT_HIST_MIN_TIME,
		MSG_HORZ_HIST_MAX_VOLTAGE,
		MSG_HORZ_HIST_MIN_VOLTAGE,
		MSG_SLOPE_POINT2_VOLT_MAX,
		MSG_SLOPE_POINT2_VOLT_MIN,
		MSG_SLOPE_POINT1_VOLT_MAX,
		MSG_SLOPE_POINT1_VOLT_MIN,
		MSG_SLOPE_POINT2_TIME_MAX,
		MSG_SLOPE_POINT2_TIME_MIN,
		MSG_SLOPE_POINT1_TIME_MAX,
		MSG_SLOPE_POINT1_TIME_MIN,
		MSG_VALID_SLOPE_POINTS,
		/// <summary>
		/// The mask, cursor and histogram members from here down pair one bound with one kind of
		/// value, such as a time or a voltage against the acquired maximum or minimum.
		/// </summary>
		MSG_ULM_LM_VOLT_MIN,
		MSG_ULM_UM_VOLT_MAX,
		MSG_INVALID_ULM_POS,
		MSG_ELC_TIME_MAX,
		MSG_ELC_TIME_MIN,
		MSG_ELC_VOLT_MAX,
		MSG_ELC_VOLT_MIN,
		MSG_4P_LRT_LESS_THAN_MAX_TIME,
		MSG_4P_URT_LES_THAN_MAX_TIME,
		MSG_4P_LLT_GREAT_THAN_MIN_TIME,
		MSG_4P_LLT_LESS_THAN_LRT,
		MSG_4P_ULT_LESS_THAN_MIN_TIME,
		MSG_4P_ULT_LESS_THAN_URT,
		MSG_4P_ULV_GREAT_THAN_LLV,
		MSG_4P_ULV_LESS_THAN_MAX_VOLT,
		MSG_4P_LLV_GREAT_THAN_MIN_VOLT,
		MSG_4P_URV_GREAT_THAN_LRV,
		MSG_4P_URV_LESS_THAN_MAX_VOLT,
		MSG_4P_LRV_GREAT_THAN_MIN_VOLT,
		/// <summary>
		/// The 6-point mask members follow the same pattern as the 4-point ones, with an extra
		/// middle pair of points.
		/// </summary>
		MSG_6P_LRT_LESS_THAN_MAX_TIME,
		MSG_6P_LLT_GREAT_THAN_MIN_TIME,
		MSG_6P_LLT_LESS_THAN_LRT,
		MSG_6P_MRT_LESS_THAN_MAX_TIME,
		MSG_6P_MLT_GREAT_THAN_MIN_TIME,
		MSG_6P_MLT_LESS_THAN_MRT,
		MSG_6P_URT_LESS_THAN_MAX_TIME,
		MSG_6P_ULT_GREAT_THAN_MIN_TIME,
		MSG_6P_ULT_LESS_THAN_URT,
		MSG_6P_LRV_GREAT_THAN_MIN_VOLT,
		MSG_6P_LLV_GREAT_THAN_MIN_VOLT,
		MSG_6P_MRV_GREAT_THAN_LRV,
		MSG_6P_MLV_GREAT_THAN_LLV,
		MSG_6P_URV_LESS_THAN_MAX_VOLT,
		MSG_6P_URV_GREAT_THAN_MRV,
		MSG_6P_ULV_LESS_THAN_MAX_VOLT,
		MSG_6P_ULV_GREAT_THAN_MLV,
		MSG_GROUPS_EMPTY,
		MSG_SERIES_EXISTS,
		MSG_INVALID_SERIES_TITLE,
		MSG_GW_SUPPORT,
		MSG_BLANK_COMMENT,
		MSG_DUPLICATE_SERIES_TITLE,
		MSG_SELECT_COLUMN,
		MSG_FIELD_MISMATCH,
		MSG_BUS_DEFINITION_READ,
		MSG_SELECT_STACK,
		MSG_SAVE_DATA,
		MSG_MODEL_GROUP_MISMATCH,
		MSG_INVALID_BUS_NAME,
		MSG_REPLACE_BUS,
		MSG_INSUFFICIENT_FIELD_DEFINITIONS,
		MSG_FIELD_DEFINITIONS_EXISTS,
		MSG_FIELD_VALUE_EMPTY,
		MSG_END_OF_DATA,
		MSG_BYPASS_FILTER,
		MSG_STACK_OPEN_ERROR,
		MSG_BUS_GROUPS_EMPTY,
		MSG_INVALID_OPERATION,
		MSG_INVALID_GROUP_NAME,
		MSG_INVALID_BUS_FIELD,
		MSG_EXPORT_FILE_NAME_LONG,
		MSG_SEARCH_VALUE_EMPTY,
		MSG_MARK_COMMENT_BLANK,
		MSG_INVALID_BUS_DEFINITION_SELECTED,
		MSG_K12XSOFTWARE_PRESENT,
		/// <summary>
		/// Not a message. Its value is the count of the members before it: 159, since MSG_LOAD_FILE
		/// is 0 and MSG_K12XSOFTWARE_PRESENT is 158. GetErrorMessage has no case for it, so it
		/// yields an empty string. New messages belong before it so that the count stays right.
		/// </summary>
		NUM_ERRORS,
	};

	// Holds a copy of this module instance
	protected static CmErrorManager m_objErrorManager = null;

	// Constructor
	public CmErrorManager()
	{
		// Initialize returns 0 and does nothing else, so a new instance carries no setup or shared
		// state.
		Initialize();
	}	// End of Constructor()

	// Initializes this module
	public static long Initialize()
	{
		//No implementation

        return 0;

	}	// End of Initialize()


	// Returns an error string by error type
	public static string GetErrorMessage(CmErrorManager.ErrorType p_nErrorNum )
	{
		// Stays empty for any value that has no case, such as NUM_ERRORS or an integer cast
		// outside the declared range. The ErrorType-based Show overloads treat an empty result as
		// nothing to show, and return None without opening a dialog.
		string l_sReturnMsg = string.Empty;

		// Any exception inside the lookup is caught and discarded. The method then returns
		// whatever was assigned so far, which at worst is the empty string.
		try
		{
			// The switch matches by value, so the order of the cases does not matter. A few cases,
			// such as the analysis errors and the clock/qualifier module cases, appear in a
			// different order than their enum members. There is no default branch.
			switch ( p_nErrorNum )
			{
				case ErrorType.MSG_LOAD_FILE:
					// Each case assigns a constant literal. The text comes back exactly as written
					// here, with no formatting, trimming or localization.
					l_sReturnMsg = "An error occured while loading the file.";
					break;
				case ErrorType.MSG_SAVE_FILE:
					l_sReturnMsg = "An error occured while saving the file.";
					break;
				case ErrorType.MSG_ADD_DATA_SOURCE:
					l_sReturnMsg = "An error occured while loading the data source.";
					break;
				case ErrorType.MSG_INVALID_DATA_WINDOW_NAME:
					l_sReturnMsg = "The data window name you entered is not a valid name.";
					break;
				case ErrorType.MSG_DUPLICATE_DATA_WINDOW_NAME:
					l_sReturnMsg = "The data window name you entered is a duplicate of another. Please enter a unique name.";
					break;
				case ErrorType.MSG_DATA_WINDOW_NAME_IN_USE:
					l_sReturnMsg = "The data window name you entered is already in use.";
					break;
				case ErrorType.MSG_LOAD_NEW_SETUP:
					// This text is a yes/no question. The one- and two-argument Show overloads
					// display only an OK button, so callers need a fuller overload with buttons
					// such as YesNo to let the user answer.
					l_sReturnMsg = "The setup's current settings will be lost. Do you want to load the new setup's settings?";
					break;
				case ErrorType.MSG_DUPLICATE_SETUP:
					l_sReturnMsg = "The setup name you entered is a duplicate of another. Please enter a unique name.";
					break;
				case ErrorType.MSG_INVALID_SETUP_NAME:
					l_sReturnMsg = "The setup name you entered is not a valid name.";
					break;
				case ErrorType.MSG_DELETE_SETUP:
					// This is a confirmation question. To offer a choice it needs a button set
					// other than the OK-only default.
					l_sReturnMsg = "Delete this setup?";
					break;
				case ErrorType.MSG_MODULE_INCOMPATIBLE:
					l_sReturnMsg = "This operation cannot be performed since the modules are not compatible.";
					break;
				case ErrorType.MSG_RENAME_SETUP:
					// This entry covers renaming onto an existing name. MSG_DUPLICATE_SETUP covers
					// the same clash when a name is first entered.
					l_sReturnMsg = "Cannot rename the setup: A setup with the name you specified already exists. Specify a different setup name.";
					break;
				case ErrorType.MSG_TYPE_A_NAME:
					l_sReturnMsg = "You must type a name.";
					break;
				case ErrorType.MSG_FILE_OPEN_ERROR:
					l_sReturnMsg = "The specified file could not be opened.";
					break;
				case ErrorType.MSG_NO_ACTIVE_MODULES:
					l_sReturnMsg = "There are no enabled modules to analyze.";
					break;
				case ErrorType.MSG_SELECTION_NOT_MADE:
					// The escaped quotes and the \r\n\r\n pair put a blank line between the two
					// sentences inside the dialog.
					l_sReturnMsg = "A selection was not made.\r\n\r\nPress \"Cancel\" to exit without making a selection.";
					break;
				case ErrorType.MSG_NO_COMPONENT_DATA1:
					// Returns only the opening words of a sentence, with no trailing space.
					// MSG_NO_COMPONENT_DATA2 holds the words that end it, with no leading space.
					// Whatever joins the two must supply the text in between and the spacing on
					// both sides.
					l_sReturnMsg = "There is no";
					break;
				case ErrorType.MSG_NO_COMPONENT_DATA2:
					l_sReturnMsg = "data saved with this TLA file.";
					break;
				case ErrorType.MSG_ERROR_LOADING_SETUP1:
					// Ends with two line breaks, so text appended after it, such as a list of
					// setup names, starts on a new line after a blank one.
					l_sReturnMsg = "An error occured loading the following setup(s).\r\n\r\n";
					break;
				case ErrorType.MSG_ERROR_LOADING_SETUP2:
					// Starts with a bare \n, which adds one more line break after whatever
					// precedes it, and ends with \r\n. It is meant to close a message that begins
					// with MSG_ERROR_LOADING_SETUP1.
					l_sReturnMsg = "\nPlease make sure that the following conditions are satisfied:\r\n\r\n - The modules are compatible.\r\n - The setup is compatible with the module.\r\n";
					break;
				case ErrorType.MSG_FILE_NAME_TOO_LONG:
					l_sReturnMsg = "The file name entered is too long.";
					break;
				case ErrorType.MSG_FILE_READ_ONLY:
					// The leading spaces after each \r\n\r\n are part of the text and show as
					// indentation at the start of those lines.
					l_sReturnMsg = "An error occured opening this file for writing.\r\n\r\n The file is read-only or may be in use.\r\n\r\n Please select another destination file path.";
					break;
				case ErrorType.MSG_CLOCK_QUAL_SELECTED:
					// This is a continue-or-stop question, so the caller must pass a two-choice
					// button set and act on the returned DialogResult.
					l_sReturnMsg = "Clock/Qualifier channel selected for analysis. This may result in AutoDeskew timeout. Do you want to continue?";
					break;
				case ErrorType.MSG_NO_CHANNELS_SELECTED:
					// Same text as MSG_NO_CHANNELS_SELECTED4. The two are separate cases, so
					// editing one leaves the other unchanged.
					l_sReturnMsg = "There are no channels selected for analysis. Do you want to continue?";
					break;
				case ErrorType.MSG_DEFAULT_SETUP:
					l_sReturnMsg = "This operation will default the current AutoDeskew setup's settings. You may Cancel this operation and save your system settings and data before proceeding.";
					break;
				case ErrorType.MSG_DEFAULT_SETUP2:
					l_sReturnMsg = "This operation will default the current AutoDeskew setup's settings. You may Cancel this operation before proceeding.";
					break;
				case ErrorType.MSG_RELOAD_CONFIGURATION:
					// Tells the user they may Cancel, which only works if the caller shows a
					// Cancel button through one of the overloads that take MessageBoxButtons.
					l_sReturnMsg = "This operation will reload the AutoDeskew settings for the selected configuration from the support package. You may Cancel this operation before proceeding.";
					break;
				case ErrorType.MSG_NO_COMPATIBLE_MODULES:
					l_sReturnMsg = "Your TLA acquistion hardware does not support AutoDeskew.";
					break;
				case ErrorType.MSG_NO_CHANNELS_SELECTED2:
					l_sReturnMsg = "There are no channels selected for analysis.";
					break;
				case ErrorType.MSG_SELECT_SETUP_FOR_ANALYSIS:
					l_sReturnMsg = "Select an AutoDeskew setup for analysis.";
					break;
				case ErrorType.MSG_DEFAULT_AUTODESKEW:
					// Differs from MSG_DEFAULT_SETUP by also warning that acquired data is
					// invalidated.
					l_sReturnMsg = "This operation will default the current AutoDeskew setup's settings and invalidate the setup's acquired data. You may Cancel this operation and save your system settings and data before proceeding.";
					break;
				case ErrorType.MSG_CLEAR_AUTODESKEW:
					// Clearing differs from defaulting: this text warns about acquired data and
					// the display, not settings.
					l_sReturnMsg = "This operation will clear the current AutoDeskew setup's acquired data and clears the display area. You may Cancel this operation and save your system settings and data before proceeding.";
					break;
				case ErrorType.MSG_RUN_DVW_BEFORE_APPLY:
					l_sReturnMsg = "Run Data Valid Window analysis before applying the results.";
					break;
				case ErrorType.MSG_RUN_SHVW_BEFORE_APPLY:
					l_sReturnMsg = "Run Setup/Hold Violation Window analysis before applying the results.";
					break;
				case ErrorType.MSG_DVW_ANALYSIS_ERROR:
					// Uses bare \n line breaks, while several other messages use \r\n. Each case
					// keeps its own style.
					l_sReturnMsg = "An error occured while performing Data Valid Window analysis.\n\nPlease check the following conditions are satisfied.\n\n - SUT power.\n - If SUT clock rate is low, set the analysis quality to a lower value and try again.\n - Signal activity on the selected clock or channels.";
					break;
				case ErrorType.MSG_SHVW_ANALYSIS_ERROR:
					l_sReturnMsg = "An error occured while performing Setup/Hold Violation Window analysis.";
					break;
				case ErrorType.MSG_VIOLATION_COUNT:
					// Ends with a colon and a space, so the caller is expected to append a count
					// to complete the line.
					l_sReturnMsg = "Total number of violations: ";
					break;
				case ErrorType.MSG_SYSTEM_BUSY:
					// Compare MSG_SYSTEM_RUNNING below: this one is about applying results while
					// running, that one about starting analysis.
					l_sReturnMsg = "AutoDeskew analysis results can not be applied while system is running.";
					break;
				case ErrorType.MSG_LA_MODULE_DISABLED:
					l_sReturnMsg = "The LA module corresponding to the selected AutoDeskew setup is disabled. Please enable the module for analysis.";
					break;
				case ErrorType.MSG_READONLY_AUTODESKEW_SETUP:
					l_sReturnMsg = "Selected AutoDeskew setup is readonly setup, and cannot be analyzed.";
					break;
				case ErrorType.MSG_LOAD_SUPPORT_PACKAGE:
					l_sReturnMsg = "An error occurred while loading custom AutoDeskew setup.";
					break;
				case ErrorType.MSG_BAD_CHANNEL:
					l_sReturnMsg = "An error occurred while performing this operation.";
					break;
				case ErrorType.MSG_SYSTEM_RUNNING:
					l_sReturnMsg = "AutoDeskew analysis can not be performed while system is running.";
					break;
				case ErrorType.MSG_SAVE_SETUP_BEFORE_ANALYSIS:
					// A question whose answer decides whether analysis starts. With the OK-only
					// default the user gets no way to decline.
					l_sReturnMsg = "AutoDeskew analysis will cause all acquired data to be lost. Do you wish to begin AutoDeskew analysis without saving your system?";
					break;
				case ErrorType.MSG_NO_CHANNELS_SELECTED_FOR_APPLY:
					l_sReturnMsg = "There are no channels selected for applying the results.";
					break;
				case ErrorType.MSG_LOAD_ERROR:
					l_sReturnMsg = "An error occurred while restoring saved AutoDeskew information.";
					break;
				case ErrorType.MSG_SAVE_ERROR:
					l_sReturnMsg = "An error occurred while saving AutoDeskew information.";
					break;
				case ErrorType.MSG_NO_IVERIFY_COMPATIBLE_MODULES:
					l_sReturnMsg = "Your TLA acquistion hardware does not support iVerify.";
					break;
				case ErrorType.MSG_HORIZONTAL_RANGE:
					l_sReturnMsg = "Please enter appropriate values for horizontal range in Setup-Analysis Configuration Page.";
					break;
				case ErrorType.MSG_VERTICAL_RANGE:
					l_sReturnMsg = "Please enter appropriate values for vertical range in Setup-Analysis Configuration Page.";
					break;
				case ErrorType.MSG_CLOCK_QUAL_INIT:
					l_sReturnMsg = "An error occurred while initializing the clock and qualifier.";
					break;
				case ErrorType.MSG_NO_CHANNELS_SELECTED3:
					l_sReturnMsg = "There are no channels selected for iVerify analysis.";
					break;
				case ErrorType.MSG_ERROR_PERFORMING_IVERIFY:
					l_sReturnMsg = "There was an error performing iVerify analysis. Please try again.";
					break;
				case ErrorType.MSG_SCOPE_DISABLED:
					// Asks the user to retry after enabling the module. The lookup only returns
					// the text and checks nothing about module state.
					l_sReturnMsg = "External oscilloscope module is disabled. Please enable the module and then start analysis again.";
					break;
				case ErrorType.MSG_LA_MODULE_DISABLED2:
					l_sReturnMsg = "The LA module corresponding to selected iVerify setup is disabled. Please enable the module for analysis.";
					break;
				case ErrorType.MSG_NO_ACTIVE_SETUP:
					l_sReturnMsg = "There is no active iVerify setup to analyze.";
					break;
				case ErrorType.MSG_READ_ONLY_SETUP:
					l_sReturnMsg = "Selected iVerify setup is read-only setup, and cannot be analyzed.";
					break;
				case ErrorType.MSG_SYSTEM_RUNNING2:
					l_sReturnMsg = "iVerify analysis can not be performed while system is running.";
					break;
				case ErrorType.MSG_NO_IVERIFY_SETUP:
					l_sReturnMsg = "There is no iVerify setup.";
					break;
				case ErrorType.MSG_DEFAULT_IVERIFY_SETUP:
					// MSG_DEFAULT_IVERIFY_SETUP2 returns this same text word for word. Changing
					// one case does not change the other.
					l_sReturnMsg = "This operation will default the current iVerify setup's settings and invalidate the setup's acquired data. You may Cancel this operation and save your system settings and data before proceeding.";
					break;
				case ErrorType.MSG_DEFAULT_IVERIFY_SETUP2:
					l_sReturnMsg = "This operation will default the current iVerify setup's settings and invalidate the setup's acquired data. You may Cancel this operation and save your system settings and data before proceeding.";
					break;
				case ErrorType.MSG_CLEAR_IVERIFY_SETUP:
					l_sReturnMsg = "This operation will clear the current iVerify setup's acquired data and clears the display area. You may Cancel this operation and save your system settings and data before proceeding.";
					break; 
				case ErrorType.MSG_NO_USER_DEFINED_NAMES:
					l_sReturnMsg = "There are no user defined names for channels from the module you selected.";
					break;
				case ErrorType.MSG_DESELECT_CHANNELS:
					// The limit of two physical modules is stated only in this text.
					// GetErrorMessage enforces nothing.
					l_sReturnMsg = "Channels can be selected for analysis only from a maximum of two physical modules. Please make sure that the channel selection is only from a maximum of two physical modules.";
					break; 
				case ErrorType.MSG_NO_CHANNELS_SELECTED4:
					// Identical to MSG_NO_CHANNELS_SELECTED, and also a question that needs a
					// two-choice button set.
					l_sReturnMsg = "There are no channels selected for analysis. Do you want to continue?";
					break;
				case ErrorType.MSG_NO_QUAL_SELECTED:
					l_sReturnMsg = "No qualifier channel is selected.";
					break;
				case ErrorType.MSG_NO_CLOCK_SELECTED:
					l_sReturnMsg = "No clock channel is selected.";
					break;
				case ErrorType.MSG_NO_REAL_INSTRUMENT:
					l_sReturnMsg = "There are no modules for which a new setup can be added.";
					break;
				case ErrorType.MSG_IVERIFY_ANALYSIS_ERROR:
					l_sReturnMsg = "An error occurred while performing iVerify analysis.";
					break;
				case ErrorType.MSG_CLOCK_QUAL_SAME:
					// One of several clock/qualifier selection messages. Each one names a
					// different rule the channel choice broke, so the caller picks the member that
					// matches the failed check.
					l_sReturnMsg = "Clock and qualifier is same. Please select a different channel.";
					break;
				case ErrorType.MSG_STATUS_GAP_BITS_AS_QUAL:
					l_sReturnMsg = "Status and gap bits cannot be selected as a qualifier for analysis.";
					break;
				case ErrorType.MSG_STATUS_GAP_BITS_AS_CLOCK:
					l_sReturnMsg = "Status and gap bits cannot be selected as a clock for analysis.";
					break;
				case ErrorType.MSG_NON_BANJO_MODULE_CHANNEL_AS_CLOCK:
					l_sReturnMsg = "Only TLA7AXX module channels can be selected as a clock for analysis.";
					break;
				case ErrorType.MSG_NON_BANJO_MODULE_CHANNEL_AS_QUAL:
					l_sReturnMsg = "Only TLA7AXX module channels can be selected as a qualifier for analysis.";
					break;
				case ErrorType.MSG_CLOCK_CANNOT_BE_ANALYZED:
					l_sReturnMsg = "Clock channel cannot be analyzed.";
					break;
				case ErrorType.MSG_QUAL_CANNOT_BE_ANALYZED:
					l_sReturnMsg = "Qualifier channel cannot be analyzed.";
					break;
				case ErrorType.MSG_CLOCK_QUAL_CANNOT_BE_ANALYZED:
					l_sReturnMsg = "Clock and qualifier channel cannot be analyzed.";
					break;
				case ErrorType.MSG_SELECT_QUALIFIER:
					// The qualifier and clock variants are separate members, even though their
					// texts differ only in the channel kind.
					l_sReturnMsg = "Please select a qualifier channel from a different physical module.";
					break;
				case ErrorType.MSG_SELECT_CLOCK_CHANNEL:
					l_sReturnMsg = "Please Select a clock channel from a different physical module.";
					break;
				case ErrorType.MSG_VERTICAL_VALUES:
					// The text states the accepted range: a minimum greater than 0 and less than
					// the maximum. For example, 0 as a minimum or a minimum equal to the maximum
					// falls outside it. Only the wording lives here.
					l_sReturnMsg = "Please enter appropriate Vertical values: Min value greater than 0 but less than max value.";
					break;
				case ErrorType.MSG_HORIZONTAL_VALUES:
					l_sReturnMsg = "Please enter appropriate Horizontal values: Min value greater than 0 but less than max value.";
					break;
				case ErrorType.MSG_VERT_HIST_MAX_TIME:
					l_sReturnMsg = "Vertical Histogram: Please enter a time value less than the maximum acquired.";
					break;
				case ErrorType.MSG_VERT_HIST_MIN_TIME:
					l_sReturnMsg = "Vertical Histogram: Please enter a time value greater than the minimum acquired.";
					break;
				case ErrorType.MSG_HORZ_HIST_MAX_VOLTAGE:
					l_sReturnMsg = "Horizontal Histogram: Please enter a voltage value less than the maximum acquired.";
					break;
				case ErrorType.MSG_HORZ_HIST_MIN_VOLTAGE:
					l_sReturnMsg = "Horizontal Histogram: Please enter a voltage value greater than the minimum acquired.";
					break;
				case ErrorType.MSG_SLOPE_POINT2_VOLT_MAX:
					l_sReturnMsg = "Slope: Please enter a point 2 voltage value less than the maximum acquired.";
					break;
				case ErrorType.MSG_SLOPE_POINT2_VOLT_MIN:
					l_sReturnMsg = "Slope: Please enter a point 2 voltage value greater than the minimum acquired.";
					break;
				case ErrorType.MSG_SLOPE_POINT1_VOLT_MAX:
					l_sReturnMsg = "Slope: Please enter a point 1 voltage value less than the maximum acquired.";
					break;
				case ErrorType.MSG_SLOPE_POINT1_VOLT_MIN:
					l_sReturnMsg = "Slope: Please enter a point 1 voltage value greater than the minimum acquired.";
					break;
				case ErrorType.MSG_SLOPE_POINT2_TIME_MAX:
					l_sReturnMsg = "Slope: Please enter a point 2 time value less than the maximum acquired.";
					break;
				case ErrorType.MSG_SLOPE_POINT2_TIME_MIN:
					l_sReturnMsg = "Slope: Please enter a point 2 time value greater than the minimum acquired.";
					break;
				case ErrorType.MSG_SLOPE_POINT1_TIME_MAX:
					l_sReturnMsg = "Slope: Please enter a point 1 time value less than the maximum acquired.";
					break;
				case ErrorType.MSG_SLOPE_POINT1_TIME_MIN:
					l_sReturnMsg = "Slope: Please enter a point 1 time value greater than the minimum acquired.";
					break;
				case ErrorType.MSG_VALID_SLOPE_POINTS:
					// The point-specific slope cases above report one bound at a time. This case
					// covers the two points together.
					l_sReturnMsg = "Slope: Please enter two valid points for slope.";
					break;
				case ErrorType.MSG_ULM_LM_VOLT_MIN:
					l_sReturnMsg = "Upper/Lower Mask: Please enter a lower mask voltage value greater than the minimum acquired.";
					break;
				case ErrorType.MSG_ULM_UM_VOLT_MAX:
					l_sReturnMsg = "Upper/Lower Mask: Please enter a upper mask voltage value less than the maximum acquired.";
					break;
				case ErrorType.MSG_INVALID_ULM_POS:
					// A general fallback for the upper/lower mask, alongside the two
					// bound-specific cases just above.
					l_sReturnMsg = "Please enter valid upper/lower mask positions.";
					break;
				case ErrorType.MSG_ELC_TIME_MAX:
					l_sReturnMsg = "Eye Limit Cursor: Please enter a time value less than the maximum acquired.";
					break;
				case ErrorType.MSG_ELC_TIME_MIN:
					l_sReturnMsg = "Eye Limit Cursor: Please enter a time value greater than the minimum acquired.";
					break;
				case ErrorType.MSG_ELC_VOLT_MAX:
					l_sReturnMsg = "Eye Limit Cursor: Please enter a voltage value less than the maximum acquired.";
					break;
				case ErrorType.MSG_ELC_VOLT_MIN:
					l_sReturnMsg = "Eye Limit Cursor: Please enter a voltage value greater than the minimum acquired.";
					break;
				case ErrorType.MSG_4P_LRT_LESS_THAN_MAX_TIME:
					// Each 4 Point Mask case names one corner and one limit. The limit is either
					// the acquired time or voltage range, or the matching value at another corner,
					// such as lower left time against lower right time.
					l_sReturnMsg = "4 Point Mask: Please enter a lower right time value less than the maximum time acquired.";
					break;
				case ErrorType.MSG_4P_URT_LES_THAN_MAX_TIME:
					l_sReturnMsg = "4 Point Mask: Please enter a upper right time value less than the maximum time acquired.";
					break;
				case ErrorType.MSG_4P_LLT_GREAT_THAN_MIN_TIME:
					l_sReturnMsg = "4 Point Mask: Please enter a lower left time value greater than the minimum time acquired.";
					break;
				case ErrorType.MSG_4P_LLT_LESS_THAN_LRT:
					l_sReturnMsg = "4 Point Mask: Please enter a lower left time value less than the lower right time value.";
					break;
				case ErrorType.MSG_4P_ULT_LESS_THAN_MIN_TIME:
					l_sReturnMsg = "4 Point Mask: Please enter a upper left time value greater than the minimum time acquired.";
					break;
				case ErrorType.MSG_4P_ULT_LESS_THAN_URT:
					l_sReturnMsg = "4 Point Mask: Please enter a upper left time value less than the upper right time value.";
					break;
				case ErrorType.MSG_4P_ULV_GREAT_THAN_LLV:
					l_sReturnMsg = "4 Point Mask: Please enter a upper left voltage value greater than the lower left voltage value.";
					break;
				case ErrorType.MSG_4P_ULV_LESS_THAN_MAX_VOLT:
					l_sReturnMsg = "4 Point Mask: Please enter a upper left voltage value less than the maximum voltage acquired.";
					break;
				case ErrorType.MSG_4P_LLV_GREAT_THAN_MIN_VOLT:
					l_sReturnMsg = "4 Point Mask: Please enter a lower left voltage value greater than the minimum voltage acquired.";
					break;
				case ErrorType.MSG_4P_URV_GREAT_THAN_LRV:
					l_sReturnMsg = "4 Point Mask: Please enter a upper right voltage value greater than the lower right voltage value.";
					break;
				case ErrorType.MSG_4P_URV_LESS_THAN_MAX_VOLT:
					l_sReturnMsg = "4 Point Mask: Please enter a upper right voltage value less than the maximum voltage acquired.";
					break;
				case ErrorType.MSG_4P_LRV_GREAT_THAN_MIN_VOLT:
					l_sReturnMsg = "4 Point Mask: Please enter a lower right voltage value greater than the minimum voltage acquired.";
					break;
				case ErrorType.MSG_6P_LRT_LESS_THAN_MAX_TIME:
					// The 6 Point Mask cases add a middle pair of points. Their voltages are
					// ordered lower, middle, upper on each side.
					l_sReturnMsg = "6 Point Mask: Please enter a lower right time value less than the maximum acquired time.";
					break;
				case ErrorType.MSG_6P_LLT_GREAT_THAN_MIN_TIME:
					l_sReturnMsg = "6 Point Mask: Please enter a lower left time value greater than the minimum acquired time.";
					break;
				case ErrorType.MSG_6P_LLT_LESS_THAN_LRT:
					l_sReturnMsg = "6 Point Mask: Please enter a lower left time value less than the lower right time value.";
					break;
				case ErrorType.MSG_6P_MRT_LESS_THAN_MAX_TIME:
					l_sReturnMsg = "6 Point Mask: Please enter a middle right time value less than the maximum acquired time.";
					break;
				case ErrorType.MSG_6P_MLT_GREAT_THAN_MIN_TIME:
					l_sReturnMsg = "6 Point Mask: Please enter a middle left time value greater than the minimum acquired time.";
					break;
				case ErrorType.MSG_6P_MLT_LESS_THAN_MRT:
					l_sReturnMsg = "6 Point Mask: Please enter a middle left time value less than the middle right time value.";
					break;
				case ErrorType.MSG_6P_URT_LESS_THAN_MAX_TIME:
					l_sReturnMsg = "6 Point Mask: Please enter a upper left time value less than the maximum acquired time.";
					break;
				case ErrorType.MSG_6P_ULT_GREAT_THAN_MIN_TIME:
					l_sReturnMsg = "6 Point Mask: Please enter a upper left time value greater than the minimum acquired time.";
					break;
				case ErrorType.MSG_6P_ULT_LESS_THAN_URT:
					l_sReturnMsg = "6 Point Mask: Please enter a upper left time value less than the upper right time value.";
					break;
				case ErrorType.MSG_6P_LRV_GREAT_THAN_MIN_VOLT:
					l_sReturnMsg = "6 Point Mask: Please enter a lower right voltage value greater than the minimum acquired voltage.";
					break;
				case ErrorType.MSG_6P_LLV_GREAT_THAN_MIN_VOLT:
					l_sReturnMsg = "6 Point Mask: Please enter a lower left voltage value greater than the minimum acquired voltage.";
					break;
				case ErrorType.MSG_6P_MRV_GREAT_THAN_LRV:
					l_sReturnMsg = "6 Point Mask: Please enter a middle right voltage value greater than the lower right voltage value.";
					break;
				case ErrorType.MSG_6P_MLV_GREAT_THAN_LLV:
					l_sReturnMsg = "6 Point Mask: Please enter a middle left voltage value greater than the lower left voltage value.";
					break;
				case ErrorType.MSG_6P_URV_LESS_THAN_MAX_VOLT:
					l_sReturnMsg = "6 Point Mask: Please enter a upper right voltage value less than the maximum acquired voltage.";
					break;
				case ErrorType.MSG_6P_URV_GREAT_THAN_MRV:
					l_sReturnMsg = "6 Point Mask: Please enter a upper right voltage value greater than the middle right voltage value.";
					break;
				case ErrorType.MSG_6P_ULV_LESS_THAN_MAX_VOLT:
					l_sReturnMsg = "6 Point Mask: Please enter a upper left voltage value less than the maximum acquired voltage.";
					break;
				case ErrorType.MSG_6P_ULV_GREAT_THAN_MLV:
					l_sReturnMsg = "6 Point Mask: Please enter a upper left voltage value greater than the middle left voltage value.";
					break;
				case ErrorType.MSG_GROUPS_EMPTY:
					// The group cases from here on cover channel grouping, series and bus
					// definitions rather than masks or analysis.
					l_sReturnMsg = "There are no channels grouped for your module selection.";
					break;
				case ErrorType.MSG_SERIES_EXISTS:
                    l_sReturnMsg = "The series you selected already exists. Please select a different series.";
					break;
				case ErrorType.MSG_INVALID_SERIES_TITLE:
					l_sReturnMsg = "The series title name you entered is not a valid name.";
					break;
				case ErrorType.MSG_GW_SUPPORT:
					l_sReturnMsg = "Graph Window supports only 32-bit group. Please select a different group.";
					break;
				case ErrorType.MSG_BLANK_COMMENT:
					// MSG_MARK_COMMENT_BLANK returns this same text.
					l_sReturnMsg = "The comment cannot be blank. The previous comment will be restored.";
					break;
				case ErrorType.MSG_DUPLICATE_SERIES_TITLE:
					l_sReturnMsg = "A series with the name you specified already exists. Please enter a unique name.";
					break;
				case ErrorType.MSG_SELECT_COLUMN:
					l_sReturnMsg = "Please select a column.";
					break;
				case ErrorType.MSG_FIELD_MISMATCH:
					l_sReturnMsg = "Error: Field not matching with File";
					break;
				case ErrorType.MSG_BUS_DEFINITION_READ:
					// Uses \n with surrounding spaces, so each listed condition starts with the
					// literal spaces shown.
					l_sReturnMsg = "An error occurred while reading bus definition. \n \n Please make sure that the following conditions are satisfied: \n \n   - Bus definition is not corrupted. \n   - No Group name mismatch between Bus definition and Setup. \n   - Group used in Bus definition is not empty in Setup.";
					break;
				case ErrorType.MSG_SELECT_STACK:
					l_sReturnMsg = "Please select a stack.";
					break;
				case ErrorType.MSG_SAVE_DATA:
					l_sReturnMsg = "An error occurred while saving data.";
					break;
				case ErrorType.MSG_MODEL_GROUP_MISMATCH:
					// Ends with a colon, so on its own it introduces nothing. Text appended after
					// it must complete the message.
					l_sReturnMsg = "The instrument model group names must match the following for framing:";
					break;
				case ErrorType.MSG_INVALID_BUS_NAME:
					l_sReturnMsg = "The bus name you entered is not a valid name.";
					break;
				case ErrorType.MSG_REPLACE_BUS:
					// A replace-or-not question, which needs a Yes/No style button set to be
					// answerable.
					l_sReturnMsg = "The bus name already exists. Do you want to replace it?";
					break;
				case ErrorType.MSG_INSUFFICIENT_FIELD_DEFINITIONS:
					l_sReturnMsg = "The field definitions that are defined is not sufficient for framing.";
					break;
				case ErrorType.MSG_FIELD_DEFINITIONS_EXISTS:
					l_sReturnMsg = "The field condition you entered already exists.";
					break;
				case ErrorType.MSG_FIELD_VALUE_EMPTY:
					// Another question. The caller reads the DialogResult to decide whether
					// filtering goes ahead.
					l_sReturnMsg = "Field value is empty. Do you want to filter based on the selected protocol?";
					break;
				case ErrorType.MSG_END_OF_DATA:
					l_sReturnMsg = "The end of data was reached before encountering an instance of data that meets the criteria set in the Search Definition Dialog.";
					break;
				case ErrorType.MSG_BYPASS_FILTER:
					// Both a warning and a choice. The result of the dialog decides whether the
					// filter is bypassed.
					l_sReturnMsg = "Enabling this filter configuration will result in no packets being displayed. Do you want to bypass the filter?";
					break;
				case ErrorType.MSG_STACK_OPEN_ERROR:
					// Starts with a colon and a space, so text placed in front of it forms the
					// first sentence. Shown alone, it opens with the colon.
					l_sReturnMsg = ": An error occurred opening the stack for reading.\n\nPlease make sure that the following conditions are satisfied:\n\n - The stack exists.\n - The stack is a TLA stack.\n - The stack is saved using the Protocol Designer tool.\n - The stack is compatible with this version of the TLA application.";
					break;
				case ErrorType.MSG_BUS_GROUPS_EMPTY:
					l_sReturnMsg = "The groups defined for framing are not found.";
					break;
				case ErrorType.MSG_INVALID_OPERATION:
					// The three "Not a valid condition" cases differ only in which part of the
					// condition was left unselected.
					l_sReturnMsg = "Not a valid condition. Operation not selected.";
					break;
				case ErrorType.MSG_INVALID_GROUP_NAME:
					l_sReturnMsg = "Not a valid condition. Group name not selected.";
					break;
				case ErrorType.MSG_INVALID_BUS_FIELD:
					l_sReturnMsg = "Not a valid condition. Bus field not selected.";
					break;
				case ErrorType.MSG_EXPORT_FILE_NAME_LONG:
					// Same text as MSG_FILE_NAME_TOO_LONG, kept as a separate case.
					l_sReturnMsg = "The file name entered is too long.";
					break;
				case ErrorType.MSG_SEARCH_VALUE_EMPTY:
					l_sReturnMsg = "Field value is empty. Do you want to search based on the selected protocol?";
					break;
				case ErrorType.MSG_MARK_COMMENT_BLANK:
					l_sReturnMsg = "The comment cannot be blank. The previous comment will be restored.";
					break;
				case ErrorType.MSG_INVALID_BUS_DEFINITION_SELECTED:
					// The longest single-sentence instruction here. It asks for one of two
					// recovery actions, but offers them only as text, not as buttons.
					l_sReturnMsg = "One or more groups used for defining the selected bus are not matching with the groups that are listed in the selected data source. Please select another bus or define a new bus.";
					break;
				case ErrorType.MSG_K12XSOFTWARE_PRESENT:
					// Starts with a space and ends with a newline. Like every case, it is returned
					// without trimming.
					l_sReturnMsg = " An error occurred while creating the Protocol Window.\n Please uninstall Zalrotor K1205 Software and continue.\n";
					break;
			}// End of switch( p_nErrorNum )
		}
		catch
		{
		}
		
		// The result is a fixed literal, or the empty string when no case matched or an exception
		// was swallowed.
		return l_sReturnMsg;

	}	// End of GetErrorMessage()


	// Shows an internal TLA message based on error type passed, with the "TLA" caption
	public static DialogResult Show( CmErrorManager.ErrorType p_nErrorNum )
	{
		// Passes string.Empty as the caption. The string-caption overload then swaps it for the
		// fallback caption.
		return Show( p_nErrorNum, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1 );

	}	// End of Show()


	// Shows an internal TLA message based on error type passed, with the caption passed
	public static DialogResult Show( CmErrorManager.ErrorType p_nErrorNum, string p_sPlugInName )
	{
		// An empty p_sPlugInName gets the fallback caption in the target overload. Any other value
		// is used as the caption exactly as given.
		return Show( p_nErrorNum, p_sPlugInName, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1 );

	}	// End of Show()


	// Shows an internal TLA message based on error type passed, with the first button as default
	public static DialogResult Show( CmErrorManager.ErrorType p_nErrorNum, TlaPlugInType p_nPlugInType,
                                     MessageBoxButtons p_nButtons, MessageBoxIcon p_nIcon )
	{
		// Only the default button is filled in, so the caller's buttons and icon pass through
		// unchanged.
		return Show( p_nErrorNum, p_nPlugInType, p_nButtons, p_nIcon, MessageBoxDefaultButton.Button1 );

	}	// End of Show()


	// Shows an internal TLA message based on error type passed
	public static DialogResult Show( CmErrorManager.ErrorType p_nErrorNum, TlaPlugInType p_nPlugInType )
	{
		// Default to just the OK button and an information icon with a default button on the OK button	
		return Show( p_nErrorNum, p_nPlugInType, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1 );

	}	// End of Show()


	// Shows an internal TLA message based on error type passed
	public static DialogResult Show( CmErrorManager.ErrorType p_nErrorNum, TlaPlugInType p_nPlugInType, 
                                     MessageBoxButtons p_nButtons, MessageBoxIcon p_nIcon, 
                                     MessageBoxDefaultButton p_nDefaultButton )
	{
		// Assigned inside the try. If GetPlugInName or GetErrorMessage throws, neither is used and
		// the method returns None.
		string			l_sErrorMessage;
		string			l_sPlugInName;
		// Every Show overload returns None when no dialog was shown or when
		// showing one threw.
		DialogResult	l_nReturn = DialogResult.None;
		
		// The try covers the name lookup, the message lookup and the dialog. An exception from any
		// of them is discarded and leaves l_nReturn at None.
		try		
		{
			// Get the plug-in name from the plug-in enum
			l_sPlugInName = HelperFunctions.GetPlugInName( p_nPlugInType );

			// If the plug-in name was not found, use "TLA"
			if ( l_sPlugInName == string.Empty )
			{
				// Only an exactly empty result from GetPlugInName is replaced here. Any other
				// string, including one made of spaces, becomes the caption.
				l_sPlugInName = "TLA";
			}

			// Get message based on passed in error number
			l_sErrorMessage = GetErrorMessage( p_nErrorNum );

			// Make sure the message was found
			if ( l_sErrorMessage != string.Empty)
			{
				// Show message box
				l_nReturn = MessageBox.Show( l_sErrorMessage, l_sPlugInName, p_nButtons, p_nIcon, p_nDefaultButton );
			}

		}
		catch
		{
		}

		// Holds the button the user pressed, or None if the message was empty and no dialog
		// opened, or if something threw. Callers cannot tell those None cases apart.
		return l_nReturn;

	}	// End of Show()

	
	// Shows a TLA message based on error message passed
	public static DialogResult Show( string p_sErrorMsg, string p_sPlugInName, 
                                     MessageBoxButtons p_nButtons, MessageBoxIcon p_nIcon, 
                                     MessageBoxDefaultButton p_nDefaultButton )
	{
		// Shows p_sErrorMsg and p_sPlugInName exactly as given. Unlike the other overloads, this
		// one neither skips empty messages nor substitutes a fallback caption, so an empty message
		// still opens a dialog.
		DialogResult	l_nReturn = DialogResult.None;
		
		// Only the dialog call is guarded. Any exception from it is swallowed and None is
		// returned.
		try		
		{
			// Show message box
			l_nReturn = MessageBox.Show( p_sErrorMsg, p_sPlugInName, p_nButtons, p_nIcon, p_nDefaultButton );
		}
		catch
		{
		}

		// Holds the pressed button, or None when MessageBox.Show threw.
		return l_nReturn;

	}	// End of Show()


	// Shows an internal TLA message based on error message passed
	public static DialogResult Show( string p_sErrorMsg, TlaPlugInType p_nPlugInType, 
                                     MessageBoxButtons p_nButtons, MessageBoxIcon p_nIcon, 
                                     MessageBoxDefaultButton p_nDefaultButton )
	{
		// Follows the same steps as the TlaPlugInType overload for ErrorType, except that the
		// caller supplies the text directly, so there is no GetErrorMessage lookup.
		string			l_sPlugInName;
		DialogResult	l_nReturn = DialogResult.None;
		
		try		
		{
			// Get the plug-in name from the plug-in enum
			l_sPlugInName = HelperFunctions.GetPlugInName( p_nPlugInType );

			// If the plug-in name was not found, use "TLA"
			if ( l_sPlugInName == string.Empty )
			{
				// Substituted only when the plug-in lookup returns an exactly empty string.
				l_sPlugInName = "TLA";
			}

			// Make sure the message was found
			if ( p_sErrorMsg != string.Empty)
			{
				// Show message box
				l_nReturn = MessageBox.Show( p_sErrorMsg, l_sPlugInName, p_nButtons, p_nIcon, p_nDefaultButton );
			}

		}
		catch
		{
		}

		// None here means the caller's message was empty, so nothing was shown, or that an
		// exception was swallowed.
		return l_nReturn;

	}	// End of Show()


    // Shows an TLA message based on error message passed
    public static DialogResult Show(CmErrorManager.ErrorType p_nErrorNum, string p_sPlugInName,
                                    MessageBoxButtons p_nButtons, MessageBoxIcon p_nIcon,
                                    MessageBoxDefaultButton p_nDefaultButton)
    {
        // Unlike the other overloads that open a dialog, this one has no try/catch, so an
        // exception from MessageBox.Show reaches the caller instead of turning into None.
        string l_sErrorMessage;
        DialogResult l_nReturn = DialogResult.None;

        // The caption is taken from the argument, not from GetPlugInName. The one- and
        // two-argument ErrorType overloads reach MessageBox.Show through here.
        string l_sPlugInName = p_sPlugInName;

        // If the plug-in name was not found, use "TLA"
        if (l_sPlugInName == string.Empty)
        {
            // Triggered only by an exactly empty string. A null p_sPlugInName is not equal to
            // string.Empty, so it passes through unchanged.
            l_sPlugInName = "TLA";
        }

        // Get message based on passed in error number
        l_sErrorMessage = GetErrorMessage(p_nErrorNum);

        // Make sure the message was found
        if (l_sErrorMessage != string.Empty)
        {
            // Show message box
            l_nReturn = MessageBox.Show(l_sErrorMessage, l_sPlugInName, p_nButtons, p_nIcon, p_nDefaultButton);
        }

        // For example, Show(ErrorType.NUM_ERRORS, "X", ...) finds no message, skips the dialog and
        // returns None. Show(ErrorType.MSG_DELETE_SETUP, "", MessageBoxButtons.YesNo, ...) shows
        // "Delete this setup?" under the fallback caption and returns Yes or No.
        return l_nReturn;

    }   // End of Show()

}	// End of class
