/*
 * Result of an operator list query: holds the operators found, or an error message.
 */
using System.Collections.Generic;

namespace ATCommandProcessorEngine.AtCommands.OperatorOperations
{
    public class OperatorListQueryResponse : AtCommandResponse
    {
        public List<OperatorChecker> Operators { get; private set; }

        public OperatorListQueryResponse()
        {
            Operators = new List<OperatorChecker>();
        }

        /// <summary>
        /// Stores the caller's list as given, so it may be shared or null, unlike the other
        /// constructors, which start with an empty list.
        /// </summary>
        public OperatorListQueryResponse(List<OperatorChecker> operators)
        {
            Operators = operators;
        }

        public OperatorListQueryResponse(string errorMessage)
            : base(errorMessage)
        {
            Operators = new List<OperatorChecker>();
        }
    }
}
