/*
 * Builds an AT+COPS operator selection command from up to four arguments, always expecting a
 * common OK response. Each constructor picks the format with as many parameters as it was given,
 * casts the enums to their integer values and quotes only the operator text. Then AssignFields
 * records the same arguments in properties, with Unassigned or an empty string for the ones left
 * out. For example, Manual, Numeric and the operator "X" give AT+COPS=1,2,"X".
 */
using System.Text.RegularExpressions;

namespace ATCommandProcessorEngine.AtCommands.OperatorOperations
{
    public class OperatorSelectorCommand : AtCommand
    {
        #region Command Format Constants

        /// <summary>
        /// With no parameters the command text ends at the equals sign.
        /// </summary>
        private const string Initial = "AT+COPS=";
        private const string OneParameteredCommand = "AT+COPS={0}";
        private const string TwoParameteredCommand = "AT+COPS={0},{1}";
        /// <summary>
        /// The operator is wrapped in quotes; the access type in the four-parameter form is not.
        /// </summary>
        private const string ThreeParameteredCommand = "AT+COPS={0},{1},\"{2}\"";
        private const string FourParameteredCommand = "AT+COPS={0},{1},\"{2}\",{3}";

        #endregion

        /// <summary>
        /// All properties stay Unassigned or empty here.
        /// </summary>
        public OperatorSelectorCommand()
            :
                base(Initial,
                     typeof (CommonOkResponse))
        {
            AssignFields(NetworkSelectionMode.Unassigned, OperatorIdentifierFormat.Unassigned, string.Empty, NetworkAccessType.Unassigned);
        }

        /// <summary>
        /// Passing Unassigned sends its integer value, giving AT+COPS=-1.
        /// </summary>
        public OperatorSelectorCommand(NetworkSelectionMode mode)
            :
                base(string.Format(OneParameteredCommand, (int)mode),
                     typeof (CommonOkResponse))
        {
            AssignFields(mode, OperatorIdentifierFormat.Unassigned, string.Empty, NetworkAccessType.Unassigned);
        }

        public OperatorSelectorCommand(NetworkSelectionMode mode, OperatorIdentifierFormat format)
            :
                base(string.Format(TwoParameteredCommand, (int) mode, (int)format),
                     typeof (CommonOkResponse))
        {
            AssignFields(mode, format, string.Empty, NetworkAccessType.Unassigned);
        }

        public OperatorSelectorCommand(NetworkSelectionMode mode, OperatorIdentifierFormat format, string oper)
            :
                base(string.Format(ThreeParameteredCommand, (int) mode, (int)format, oper),
                     typeof (CommonOkResponse))
        {
            AssignFields(mode, format, oper, NetworkAccessType.Unassigned);
        }

        public OperatorSelectorCommand(NetworkSelectionMode mode, OperatorIdentifierFormat format, string oper,
                                       NetworkAccessType accessType)
            :
                base(string.Format(FourParameteredCommand, (int) mode, (int)format, oper, (int)accessType),
                     typeof (CommonOkResponse))
        {
            AssignFields(mode, format, oper, accessType);
        }

        public NetworkSelectionMode NetworkMode { get; set; }

        public OperatorIdentifierFormat OperIdentifierFormat { get; set; }

        public string OperatorIdentifier { get; set; }

        public NetworkAccessType NetAccessType { get; set; }

        /// <summary>
        /// The command text was already built in the constructor, so setting these properties later
        /// does not change what it holds.
        /// </summary>
        private void AssignFields(NetworkSelectionMode selectionMode, OperatorIdentifierFormat format, string oper, NetworkAccessType accesType)
        {
            NetworkMode = selectionMode;
            OperIdentifierFormat = format;
            OperatorIdentifier = oper;
            NetAccessType = accesType;
        }

        #region Overrides of AtCommand

        /// <summary>
        /// A match gives a plain OK response; no match gives a CommonOkResponse that carries the
        /// message "Response Not Matched".
        /// </summary>
        protected override AtCommandResponse ParseExpectedSuccesfullResponse(Match match)
        {
            if (match.Success)
                return new CommonOkResponse();
            return new CommonOkResponse("Response Not Matched");
        }

        #endregion
    }
}
