/*
 * Pairs a source and a target Master_Account with their mutation amounts, account number strings,
 * a second pair of mutation amounts, a reference transaction number, fees and a company name. It
 * is a plain carrier, so nothing ties the currency, amounts or account numbers to the two accounts
 * they sit beside.
 */
using System;
using Dalrilin.DomainModel;
using Dalrilin.CommBus.ACCMT.DomainModel;
namespace Dalrilin.CommBus.ACCMT.DomainModel
{
    public class Pairing_Master_Account
    {
        public Master_Account Account_Currency_From { get; set; }
        public Decimal Mutation_Account_From { get; set; }
        public String Trans_curr_code { get; set; }
        public Master_Account Account_Currency_To { get; set; }
        public Decimal Mutation_Account_To { get; set; }
        public String AccNo_From { get; set; }        
        public String AccNo_To { get; set; }
        /// <summary>
        /// A separate pair of amounts from Mutation_Account_From and Mutation_Account_To; the class
        /// never derives one pair from the other.
        /// </summary>
        public Decimal RealMutation_Account_From { get; set; }
        public Decimal RealMutation_Account_To { get; set; }
        public string ref_transno { get; set; }
        public Decimal Fees { get; set; }

        public string companyName { get; set; }
    }
}
