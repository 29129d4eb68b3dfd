/*
 * Plain data carrier with no table or column mapping and no base class. It gathers a customer's
 * id, type, name, contact details, five flags, CIFNumber and CIFId into one object.
 */
using System;
namespace Dalrilin.CommBus.KYC.DomainModel
{
    public class CustNCIF_Model
    {
        /// <summary>
        /// Same one-character codes as the constants on CustAgent; CustType here has no attributes,
        /// so nothing checks it against these values.
        /// </summary>
        public const string CUST_TYPE_PERSONAL = "P";
        public const string CUST_TYPE_COMPANY = "C";
        public const string CUST_TYPE_WALKEDIN = "W";
        public long CustId { get; set; }
        public string CustType { get; set; }
        public string CustName { get; set; }
        public string Addr { get; set; }
        public string PhnOffice { get; set; }
        public string NoIjinUsaha { get; set; }
        public string Nickname { get; set; }
        public string IdNo { get; set; }
        public string PhnHome { get; set; }
        public DateTime? BirthDt { get; set; }
        public Boolean IsCreditLimit { get; set; }
        public Boolean IsKeyAccount { get; set; }
        public Boolean IsRemittance { get; set; }
        public Boolean IsBlocked { get; set; }
        public Boolean IsBankNote { get; set; }
        public string CIFNumber { get; set; }
        public long CIFId { get; set; }
    }//end of class CustNCIF_Model
}//end of namespace Dalrilin.CommBus.KYC.DomainModel
