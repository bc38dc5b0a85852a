/*
 * Holds one operator entry: its status, three identifier forms (long alphanumeric, short
 * alphanumeric and numeric) and its network access type. Both constructors go through
 * AssignFields, and the shorter one fills the access type with NetworkAccessType.Unassigned. Every
 * property except NetworkAccess has a private setter, so after construction callers can change
 * only the access type.
 */
using System.Linq.Expressions;
using ATCommandProcessorEngine.Common;

namespace ATCommandProcessorEngine.AtCommands.OperatorOperations
{
    public class OperatorChecker
    {
        public OperatorStatusType Status {
            get; private set;
        }

        public string OperatorIdentifierLongAlphaNumeric {
            get; private set;
        }

        public string OperatorIdentifierShortAlphaNumeric {
            get; private set;
        }

        public string OperatorIdentifierNumeric {
            get; private set;
        }

        /// <summary>
        /// Unlike the other properties, this one has a public setter, so it can be changed after
        /// construction.
        /// </summary>
        public NetworkAccessType NetworkAccess {
            get; set;
        }

        #region Constructors
        public OperatorChecker(OperatorStatusType status, string operatorIdentifierLongAlphaNumeric, string operatorIdentifierShortAlphaNumeric, string operatorIdentifierNumeric, NetworkAccessType networkAccesType)
        {
            AssignFields(status, operatorIdentifierLongAlphaNumeric, operatorIdentifierShortAlphaNumeric, operatorIdentifierNumeric, networkAccesType);
        }

        /// <summary>
        /// For callers that have no access type; NetworkAccess starts as Unassigned until it is
        /// set.
        /// </summary>
        public OperatorChecker(OperatorStatusType status, string operatorIdentifierLongAlphaNumeric, string operatorIdentifierShortAlphaNumeric, string operatorIdentifierNumeric)
        {
            AssignFields(status, operatorIdentifierLongAlphaNumeric, operatorIdentifierShortAlphaNumeric, operatorIdentifierNumeric, NetworkAccessType.Unassigned);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// The one place where all five properties are set, so both constructors give the same
        /// state for the same arguments; values are stored as given, with no null or format checks.
        /// </summary>
        private void AssignFields(OperatorStatusType status, string operatorIdentifierLongAlphaNumeric, string operatorIdentifierShortAlphaNumeric, string operatorIdentifierNumeric, NetworkAccessType networkAccesType)
        {
            // Assing Properties
            Status = status;
            OperatorIdentifierLongAlphaNumeric = operatorIdentifierLongAlphaNumeric;
            OperatorIdentifierShortAlphaNumeric = operatorIdentifierShortAlphaNumeric;
            OperatorIdentifierNumeric = operatorIdentifierNumeric;
            NetworkAccess = networkAccesType;
        }
        #endregion
    }
}
