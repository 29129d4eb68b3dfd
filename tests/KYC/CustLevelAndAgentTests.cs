/*
 * Covers customer levels and agents in the KYC services through the Kyc helper, where each using
 * block is one request. Customer levels are checked against the seed and for refusal of a repeated
 * code. Agents are created, refused when a second personal agent reuses an ID number, given a
 * level, and found by country, group and name. A company agent then receives an employee and a
 * bank account. Values from Kyc.NewId keep codes and ID numbers apart from rows left by other
 * tests.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrilin.BLL;
using Dalrilin.CommBus.KYC.DomainModel;
using Xunit;

namespace Dalrilin.Tests.KYC
{
    /// <summary>
    /// Shares the KYC collection with CustomerTests, so the two classes do not run in parallel.
    /// </summary>
    [Collection("KYC")]
    public class CustLevelAndAgentTests
    {
        [Fact]
        public void Customer_levels_are_seeded_and_a_new_code_is_listed_once()
        {
            using (var kyc = new Kyc())
            {
                var seeded = kyc.RefCustLevel.GetRefCustLevelAllList().ToDictionary(l => l.CustLevelCode, l => l.CustLevelName);
                Assert.Equal("SILVER", seeded["SLV"]);
                Assert.Equal("GOLD", seeded["GLD"]);
                Assert.Equal("PLATINUM", seeded["PLT"]);

                // The first ten characters of a fresh id form the new level code. The keyword
                // search below relies on it matching only this level.
                string code = Kyc.NewId().Substring(0, 10);
                kyc.RefCustLevel.CreateRefCustLevel(new RefCustLevel { CustLevelCode = code, CustLevelName = "DIAMOND" });
                PagerModel page = kyc.RefCustLevel.GetRefCustLevelList(new PagerDataRequest { Keyword = code, PageIndex = 1, PageSize = 10 });
                Assert.Equal(1, page.TotalRecords);
                Assert.Equal("DIAMOND", kyc.RefCustLevel.GetRefCustLevelByCode(code).CustLevelName);
                // Creating the code a second time is refused, and the message embeds the code.
                Assert.Equal("Customer level code " + code + " already exists.",
                    Kyc.Refusal(() => kyc.RefCustLevel.CreateRefCustLevel(new RefCustLevel { CustLevelCode = code, CustLevelName = "DIAMOND 2" })));
            }
        }

        [Fact]
        public void An_agent_is_registered_once_per_ID_updated_with_a_level_and_found_by_country()
        {
            using (var kyc = new Kyc())
            {
                string idNo = Kyc.NewId();
                // Country_Id 65 is the value the country lookups below search for. The fresh IdNo
                // is also embedded in the name for the name search.
                var agent = new CustAgent { CustType = CustAgent.CUST_TYPE_PERSONAL, CustName = "Agen " + idNo, Nickname = "Agen", IdTypeId = 1, IdNo = idNo, Country_Id = 65 };
                kyc.CustAgent.CreateCustAgent(agent);
                // A different name with the same ID number is still refused. The refusal message
                // names the ID number.
                var twice = new CustAgent { CustType = CustAgent.CUST_TYPE_PERSONAL, CustName = "Lain", IdTypeId = 1, IdNo = idNo, Country_Id = 65 };
                Assert.Equal("A customer with No Identitas " + idNo + " already exists.",
                    Kyc.Refusal(() => kyc.CustAgent.CreateCustAgent(twice)));

                // Only the level id is set, yet after UpdateCustAgent the RefCustLevel navigation
                // on the same object reads PLT.
                agent.RefCustLevelId = kyc.RefCustLevel.GetRefCustLevelByCode("PLT").RefCustLevelId;
                kyc.CustAgent.UpdateCustAgent(agent);
                Assert.Equal("PLT", agent.RefCustLevel.CustLevelCode);
                Assert.Contains(kyc.CustAgent.GetCustAgentListByNation(new List<long> { 65 }), a => a.CustAgentId == agent.CustAgentId);
                // GetCustAgentAllListGroup returns long values that include 65, the agent's
                // country id.
                Assert.Contains(65L, kyc.CustAgent.GetCustAgentAllListGroup());
                // Searching by the ID number finds exactly this agent, whose name contains it.
                Assert.Equal(agent.CustAgentId, kyc.CustAgent.SearchAgentByName(idNo).Single().CustAgentId);
            }
        }

        [Fact]
        public void An_agent_keeps_employees_once_per_ID_and_bank_accounts()
        {
            using (var kyc = new Kyc())
            {
                // A company agent with a CIF. Both the CIF and the name appear in the employee
                // refusal message below.
                var agent = new CustAgent { CustType = CustAgent.CUST_TYPE_COMPANY, Cif = "CIF-" + Kyc.NewId().Substring(0, 8), CustName = "PT Valuta", IdTypeId = 2, IdNo = Kyc.NewId() };
                kyc.CustAgent.CreateCustAgent(agent);
                var employee = new CustAgentEmployee { CustAgentId = agent.CustAgentId, Name = "Eka", IdTypeId = 1, IdNo = Kyc.NewId(), IsActive = 1 };
                kyc.CustAgentEmployee.CreateCustAgentEmp(employee);

                // Read back through a new request, so the service loads the agent for its message.
                using (var next = new Kyc())
                {
                    // The same ID number under the same agent is refused.
                    var again = new CustAgentEmployee { CustAgentId = agent.CustAgentId, Name = "Eka", IdTypeId = 1, IdNo = employee.IdNo };
                    Assert.Equal("Employee Eka with ID number " + employee.IdNo + " is already assigned to customer " + agent.Cif + " - PT Valuta.",
                        Kyc.Refusal(() => next.CustAgentEmployee.CreateCustAgentEmp(again)));
                    // The second request sees the employee saved by the first.
                    Assert.Equal("Eka", next.CustAgentEmployee.GetCustAgentEmpListByCustId(agent.CustAgentId).Single().Name);
                }

                kyc.CustAgentBankAcc.CreateCustAgentBankAcc(new CustAgentBankAcc { CustAgentId = agent.CustAgentId, BankCode = "MDR", BankBranch = "Kota", AccNo = "987", KodeKurs = "USD", IsActive = 1 });
                // Reading back by agent id finds the single account just created.
                Assert.Equal("987", kyc.CustAgentBankAcc.GetCustAgentListByCustId(agent.CustAgentId).Single().AccNo);
            }
        }
    }
}
