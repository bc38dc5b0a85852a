/*
 * Base for regex-parsed SMS commands; all it changes is the wait timeout.
 */
namespace ATCommandProcessorEngine.AtCommands.Sms
{
    public abstract class SmsCommandBase<T> : RegexParsedCommand<T> where T : AtCommandResponse
    {
        #region Constructors
        protected SmsCommandBase(string atCommandToExecute, string regularExpression)
            : base(atCommandToExecute, regularExpression)
        {

        }
        #endregion

        #region Overrides
        /// <summary>
        /// The getter always returns 20000 ms; assigned values go to the base class but are never
        /// read back here.
        /// </summary>
        public override int WaitTimeout {
            get {
                return 20000;
            }

            set {
                base.WaitTimeout = value;
            }
        }
        #endregion
    }
}
