/*
 * Data types for the transaction service: the transaction record it returns, the query sent to
 * GetTransactions, and the DVR channel record.
 */
using System;

namespace Midanex.Service.Transaction
{
    [Serializable]
    public class transactionLight
    {
        public int nsuk { get; set; }
        public DateTime transDate { get; set; }
        public string counterNo { get; set; }
        public string tellerNo { get; set; }
        public string memberNo { get; set; }
        public string memberName { get; set; }
        public string transType { get; set; }
        public decimal value { get; set; }
        public decimal tendered { get; set; }
        public decimal change { get; set; }
        public decimal cashWithdrawn { get; set; }
        public decimal chequeWithdrawn { get; set; }
        public int counterId { get; set; }
    }

    /// <summary>
    /// A value-type filter goes into the request only when its Specified flag is set.
    /// </summary>
    [Serializable]
    public class transactionQuery
    {
        /// <summary>
        /// The string filters have no Specified flag; the XML serializer leaves a null string out
        /// of the request.
        /// </summary>
        public string memberNo { get; set; }
        public string memberName { get; set; }
        public string transType { get; set; }
        public int counterId { get; set; }
        /// <summary>
        /// Example: to filter on counter 5, set counterId to 5 and counterIdSpecified to true; with
        /// the flag false, the 5 is not sent.
        /// </summary>
        public bool counterIdSpecified { get; set; }
        public int tellerId { get; set; }
        public bool tellerIdSpecified { get; set; }
        public decimal valueHigh { get; set; }
        public bool valueHighSpecified { get; set; }
        /// <summary>
        /// Each flag governs only its own member, so a low bound can be sent without the matching
        /// high one.
        /// </summary>
        public decimal valueLow { get; set; }
        public bool valueLowSpecified { get; set; }
        public DateTime dateLow { get; set; }
        public bool dateLowSpecified { get; set; }
        public DateTime dateHigh { get; set; }
        public bool dateHighSpecified { get; set; }
    }

    [Serializable]
    public class dvrChannel
    {
        public int dvrID { get; set; }
        public int channelNo { get; set; }
    }
}
