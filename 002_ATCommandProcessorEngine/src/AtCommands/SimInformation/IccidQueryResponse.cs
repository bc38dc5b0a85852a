using System;

using ATCommandProcessorEngine.Common;

namespace ATCommandProcessorEngine.AtCommands.SimInformation
{
    #region AT command response type
    /// <summary>
    /// This type repesents the response for a IccidQueryCommand
    /// </summary>
    public class IccidQueryResponse : AtCommandResponse
    {
		#region [ Properties ]
        // holds value of the Iccid property
        private string _iccid = null;

        /// <summary>
        /// Gets or sets the Iccid
        /// </summary>
        [RegexBinding(ParserType = ParseTypes.String, GroupName = "iccid")]
        public string Iccid
        {
            set 
            {
                if (!string.IsNullOrEmpty(value))
                {
                    // SIM ICCID number convert processing
                    string swappedICCID = SwapCharacters(value);

                    // Remove trailing Fs from ICCID
		            _iccid = swappedICCID.TrimEnd('F');
                }
            }
            get 
            {
                return _iccid;
            }
        }
        #endregion

        #region [ Ctors ]
        /// <summary>
        /// C'tor taking an error message.
        /// </summary>
        public IccidQueryResponse(string errorMessage) : base(errorMessage) { }

        /// <summary>
        /// Default c'tor.
        /// </summary>
        public IccidQueryResponse() { }
	#endregion

        #region [ Private Helpers ]
        /// <summary>
        /// This helper method is used to swap ICCID characters
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private string SwapCharacters(string input)
        {
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            char[] inputChars = input.ToCharArray();

            for (int i = 0; i < inputChars.Length; i++)
            {
                // swap only on even intervals
                if ((i % 2) == 0)
                {
                    // ensures no index out of bounds exception
                    if ((i + 1) < inputChars.Length)
                    {
                        result.Append(inputChars[i + 1]);
                    }
                    
                    result.Append(inputChars[i]);
                }
            }

            return result.ToString();
        }
        #endregion
    }
    
    public class E182EIccidQueryResponse : AtCommandResponse
    {
		#region [ Properties ]
        // holds value of the Iccid property
        private string _iccid = null;

        /// <summary>
        /// Gets or sets the Iccid
        /// </summary>
        [RegexBinding(ParserType = ParseTypes.String, GroupName = "iccid")]
        public string Iccid
        {
            set 
            {
                if (!string.IsNullOrEmpty(value))
                {
                    // SIM ICCID number convert processing
                    string swappedICCID = SwapCharacters(value);

                    // Remove trailing Fs from ICCID
		            _iccid = swappedICCID.TrimEnd('F');
                }
            }
            get 
            {
                return _iccid;
            }
        }
        #endregion

        #region [ Ctors ]
        /// <summary>
        /// C'tor taking an error message.
        /// </summary>
        public E182EIccidQueryResponse(string errorMessage) : base(errorMessage) { }

        /// <summary>
        /// Default c'tor.
        /// </summary>
        public E182EIccidQueryResponse() { }
	#endregion

        #region [ Private Helpers ]
        /// <summary>
        /// This helper method is used to swap ICCID characters
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private string SwapCharacters(string input)
        {
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            char[] inputChars = input.ToCharArray();

            for (int i = 0; i < inputChars.Length; i++)
            {
                // swap only on even intervals
                if ((i % 2) == 0)
                {
                    // ensures no index out of bounds exception
                    if ((i + 1) < inputChars.Length)
                    {
                        result.Append(inputChars[i + 1]);
                    }
                    
                    result.Append(inputChars[i]);
                }
            }

            return result.ToString();
        }
        #endregion
    }
	#endregion
}
