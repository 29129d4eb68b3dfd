/*
 * Checks the lookup repositories over an AMContext: general settings, lists of values with their
 * items, reference master types and masters, master sequences per office, and office hour
 * settings. Most of them read rows seeded into the database, while the rest add rows, save them
 * and read them back in the same context. List-of-values lookups that miss create and save what
 * they asked for, and sequences are read per office.
 */
using System.Linq;
using Dalrilin.DAL.Repositories.General;
using Dalrilin.DAL.UnitOfWork;
using Dalrilin.DomainModel.General;
using Dalrilin.DomainModel.Organization;
using Xunit;

namespace Dalrilin.Tests.AM
{
    [Collection(AmData.Collection)]
    public class GeneralTests
    {
        [Fact]
        public void General_settings_lov_ref_master_sequences_and_office_hours()
        {
            using (var context = AmData.Context())
            {
                var settings = new GeneralSettingRepository(context);
                // The seeded setting keeps its flags as strings, so IsUpdateable is "1" rather
                // than a bool.
                var setting = settings.GetGeneralSettingByCode("EX_CURR_LIM_1");
                Assert.Equal("0%", setting.GsValue);
                Assert.Equal("1", setting.IsUpdateable);
                Assert.Null(settings.GetGeneralSettingByCode("NONE"));
                // Assert.Same holds because the context hands back the instance it already tracks;
                // the name lookup is exact, and the Like lookup on the next line matches a part of
                // the name.
                Assert.Same(setting, settings.GetGeneralSettingListByName("Excel Upload Rate Setting").Single());
                Assert.Same(setting, settings.GetGeneralSettingListByNameLike("Upload Rate").Single());
                Assert.Contains(setting, settings.GetGeneralSettingAllList());
                // The untyped projection is read by property name, so a renamed column would break
                // this key.
                Assert.Equal("0%", AmData.Rows(settings.GetGeneralSettingList()).Single(r => (string)r["GsCode"] == "EX_CURR_LIM_1")["GsValue"]);

                var lov = new LOVRepository(context);
                lov.AddItem("GEN_SEX", "M", "Male");
                // The fourth argument false stores the item as inactive; left out, the item is
                // active.
                lov.AddItem("GEN_SEX", "F", "Female", false);
                new EFUnitOfWorkFactory(context).Create().Commit();
                Assert.Equal("Male", lov.GetItemValue("GEN_SEX", "M"));
                // Only the active item M is listed.
                Assert.Equal(new[] { "M" }, lov.GetActiveItems("GEN_SEX").Keys);
                // The update renames F and makes it active, so both keys are listed after the
                // save.
                lov.UpdateItem("GEN_SEX", "F", "Woman", true);
                lov.Save();
                Assert.Equal(new[] { "F", "M" }, lov.GetActiveItems("GEN_SEX").Keys.OrderBy(k => k));
                Assert.Equal("Woman", lov.GetItems("GEN_SEX")["F"]);
                lov.Deactivate("GEN_SEX", "M");
                // Without an item key, the call deactivates the list itself.
                lov.Deactivate("GEN_SEX");
                lov.Save();
                // F is still returned after the list was deactivated, and only the item flag of M
                // removed it.
                Assert.Equal(new[] { "F" }, lov.GetActiveItems("GEN_SEX").Keys);
                Assert.False(lov.FindByCode("GEN_SEX").IsActive);

                var types = new RefMasterTypeRepository(context);
                var masters = new RefMasterRepository(context);
                // IsActive on reference data is a string flag, "1" or "0".
                types.Create(AmData.Audited(new RefMasterType { RefMasterTypeCode = "GEN_CUR", Desc = "Currency group", IsActive = "1" }));
                masters.Create(AmData.Audited(new RefMaster { MasterCode = "GEN_USD", Desc = "US Dollar", IsActive = "1", RefMasterTypeCode = "GEN_CUR" }));
                masters.Create(AmData.Audited(new RefMaster { MasterCode = "GEN_EUR", Desc = "Euro", IsActive = "0", RefMasterTypeCode = "GEN_CUR" }));
                masters.Save();
                Assert.Equal("Currency group", types.GetRefMasterTypeByCode("GEN_CUR").Desc);
                Assert.Contains(types.GetRefMasterTypeAllList(), t => t.RefMasterTypeCode == "GEN_CUR");
                Assert.Contains(AmData.Rows(types.GetRefMasterTypeList()), r => (string)r["RefMasterTypeCode"] == "GEN_CUR");
                Assert.Equal("US Dollar", masters.GetRefMasterByCode("GEN_USD").Desc);
                // The listing by type code returns the inactive "GEN_EUR" too, so it does not
                // filter on IsActive.
                Assert.Equal(new[] { "GEN_EUR", "GEN_USD" }, masters.GetRefMasterListByRefMasterTypeCode("GEN_CUR").Select(m => m.MasterCode).OrderBy(c => c));
                Assert.Equal(2, masters.GetRefMasterAllList().Count(m => m.RefMasterTypeCode == "GEN_CUR"));
                Assert.Equal("GEN_CUR", AmData.Rows(masters.GetRefMasterList()).Single(r => (string)r["MasterCode"] == "GEN_EUR")["RefMasterTypeCode"]);

                var sequences = new MasterSequenceRepository(context);
                var cust = sequences.GetMasterSequenceByCode("CUST");
                Assert.Equal("CIDENG", cust.RefOffice.OfficeCode);
                // The values are compared boxed, so the types matter: SeqNo is a long, LengthNo an
                // int and the flags are strings.
                Assert.Equal(new object[] { 1L, 5, "C", "1", "1", "1" }, new object[] { cust.SeqNo, cust.LengthNo, cust.Prefix, cust.IsYear, cust.IsMonth, cust.IsBranch });
                Assert.Contains(cust, sequences.GetMasterSequenceAllList());
                Assert.Equal("Customer Number", AmData.Rows(sequences.GetMasterSequenceList()).Single(r => (string)r["MasterSeqCode"] == "CUST")["SeqName"]);

                var hours = new OfficeHourRepository(context);
                hours.Create(AmData.Audited(new OfficeHourSetting { OfficeCode = "CIDENG", IsActive = true }));
                // "NOOFFICE" has no office row, so this setting drops out of the lists below.
                hours.Create(AmData.Audited(new OfficeHourSetting { OfficeCode = "NOOFFICE", IsActive = true }));
                hours.Save();
                Assert.True(hours.GetOfficeHourSettingByOffice("CIDENG").IsActive);
                Assert.Null(hours.GetOfficeHourSettingByOffice("NONE"));
                // Only settings of a known office are listed.
                Assert.Equal(new[] { "CIDENG" }, hours.GetOfficeHourSettingAllList().Select(h => h.OfficeCode).Distinct());
                // Distinct collapses the result to office codes, so several CIDENG settings still
                // give one entry.
                Assert.Equal(new[] { "CIDENG" }, hours.GetOfficeHourSettingAllListActive().Select(h => h.OfficeCode).Distinct());
            }
        }

        /// <summary>
        /// A list or an item asked for by a code or key it doesn't have is created (active, empty
        /// value) and saved, so lookups never return null.
        /// </summary>
        [Fact]
        public void Lov_lookups_create_missing_lists_and_items()
        {
            using (var context = AmData.Context())
            {
                var lov = new LOVRepository(context);
                // A list and item that do not exist come back as an empty value instead of null.
                Assert.Equal("", lov.GetItemValue("RULE_NEW", "K1"));
                // A second context sees the new list and item, so the lookup saved them on its
                // own.
                using (var other = AmData.Context())
                {
                    var saved = other.LOVs.Single(l => l.Code == "RULE_NEW");
                    Assert.Equal("RULE_NEW", saved.Name);
                    Assert.True(saved.IsActive);
                    // The created list takes its code as name and holds the one requested key.
                    Assert.Equal(new[] { "K1" }, saved.Items.Select(i => i.Key));
                }
                lov.Delete("RULE_NEW");
                lov.Save();
                // Deleting the list and saving also removes its items.
                Assert.False(context.LOVItems.Any(i => i.Key == "K1" && i.LOV.Code == "RULE_NEW"));
            }
        }

        /// <summary>
        /// Sequences are kept per office: the office lookup takes that office's counter and none
        /// of another's.
        /// </summary>
        [Fact]
        public void Master_sequence_is_found_per_office()
        {
            using (var context = AmData.Context())
            {
                var sequences = new MasterSequenceRepository(context);
                var head = context.RefOffices.Single(o => o.OfficeCode == "CIDENG");
                var branch = new RefOffice { RefOrgId = head.RefOrgId, OfficeCode = "SEQ_BR", OfficeName = "Branch", IsActive = "1", IsOfficeClose = "0" };
                // The branch is added through the sequence's RefOffice, so the save stores the
                // office too and fills in its RefOfficeId.
                sequences.Create(AmData.Audited(new MasterSequence { RefOffice = branch, MasterSeqCode = "SEQ_INV", SeqNo = 7, LengthNo = 4, Prefix = "B" }));
                sequences.Save();

                Assert.Equal(1L, sequences.GetMasterSequenceByCodeOfficeId("CUST", head.RefOfficeId).SeqNo);
                // The seeded CUST sequence belongs to the head office, so the branch gets none.
                Assert.Null(sequences.GetMasterSequenceByCodeOfficeId("CUST", branch.RefOfficeId));
                Assert.Equal("B", sequences.GetMasterSequenceByCodeOfficeId("SEQ_INV", branch.RefOfficeId).Prefix);
                Assert.Null(sequences.GetMasterSequenceByCodeOfficeId("SEQ_INV", head.RefOfficeId));
            }
        }
    }
}
