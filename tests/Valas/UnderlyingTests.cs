/*
 * Saves underlying documents with their transaction lines, daily rate inputs and scoring profiles
 * through ValasRequest, writing in one using block and checking in a new one so results come from
 * stored rows. Scoring profiles are written and read through three services, ScoringProfile,
 * ProfileScore and Underlying, and each fact expects every service to see rows saved through
 * another.
 */
using System;
using System.Linq;
using Dalrilin.Valas.DomainModel.Underlying;
using Xunit;
using static Dalrilin.Tests.Valas.ValasRequest;

namespace Dalrilin.Tests.Valas
{
    /// <summary>
    /// Underlying documents, daily rate input and profile scoring through the real underlying
    /// services on ValasContext; each using block is one request.
    /// </summary>
    public class UnderlyingTests
    {
        [Fact]
        public void An_underlying_document_and_its_transaction_lines_are_kept_and_found()
        {
            long cust = NewId();
            // The transaction number is built from the unique id, so GetUnderlyingByTrxNo can
            // match only this line.
            string trxNo = "TRX" + cust;
            long docId;
            using (var r = new ValasRequest())
            {
                var doc = new Underlyings { CIF = "C" + cust, CUST_ID = cust, AMOUNT = 1000, DOCUMENT = "invoice.pdf" };
                r.Underlying.Create(doc);
                docId = doc.Id;
                r.UnderlyingDetail.Create(new Underlyings_Detail { Underlying_ID = docId, TRX_NO = trxNo });
                // The document is changed after creation and saved with Update; the next block
                // reads it again to check the change was stored.
                doc.NOTES = "checked";
                r.Underlying.Update(doc);
            }
            using (var r = new ValasRequest())
            {
                Assert.Equal("checked", r.Underlying.GetUnderlyingById(docId).NOTES);
                var line = r.UnderlyingDetail.GetUnderlyingByTrxNo(trxNo);
                Assert.Equal(docId, line.Underlying_ID);
                Assert.Equal(line.Id, r.UnderlyingDetail.GetUnderlyingByHeaderId(docId).Single().Id);
                r.UnderlyingDetail.Delete(line);
                Assert.Empty(r.UnderlyingDetail.GetUnderlyingByHeaderId(docId));
            }
        }

        [Fact]
        public void A_rate_input_is_found_by_its_date()
        {
            // A fixed past day, so FindByDate on it, and on the day after it returning null,
            // depend only on rows written for that day.
            var day = new DateTime(2001, 5, 6);
            using (var r = new ValasRequest())
            {
                var input = r.RateInput.CreateRate(new RateInput { OFFICE = "HO", RATE = 15000, TRX_DATE = day });
                input.RATE = 15100;
                // The rate is changed after creation; the next block expects the updated 15100.
                r.RateInput.UpdateRate(input);
            }
            using (var r = new ValasRequest())
            {
                var input = r.RateInput.FindByDate(day);
                Assert.Equal(15100, input.RATE);
                Assert.Null(r.RateInput.FindByDate(day.AddDays(1)));
                r.RateInput.DeleteRate(input);
                Assert.Null(r.RateInput.FindByDate(day));
            }
        }

        [Fact]
        public void Scoring_profiles_are_kept_through_each_of_the_services_that_write_them()
        {
            long viaScoring, viaUnderlying;
            using (var r = new ValasRequest())
            {
                // A unique general-setting id for each profile, so these rows cannot collide with
                // rows from earlier facts.
                var profile = new ScoringProfile { GENERAL_SETTING_ID = NewId(), SCORE = 2.5m, PARAMETER_TYPE = 1, IS_PEP = true };
                r.ScoringProfile.Create(profile);
                viaScoring = profile.Id;
                var other = new ScoringProfile { GENERAL_SETTING_ID = NewId(), SCORE = 1m, PARAMETER_TYPE = 2 };
                r.Underlying.CreateScoringProfiling(other);
                viaUnderlying = other.Id;
            }
            using (var r = new ValasRequest())
            {
                var profile = r.ProfileScore.FindById(viaScoring);
                Assert.True(profile.IS_PEP);
                profile.SCORE = 3m;
                // Updated through ProfileScore, although it was created through ScoringProfile.
                r.ProfileScore.Update(profile);
                var other = r.Underlying.FindScoringProfilingByID(viaUnderlying);
                other.SCORE = 4m;
                // Read and updated through the Underlying service, although created there too; the
                // next block checks it through ProfileScore.
                r.Underlying.UpdateScoringProfiling(other);
            }
            using (var r = new ValasRequest())
            {
                Assert.Equal(3m, r.ScoringProfile.FindById(viaScoring).SCORE);
                Assert.Equal(4m, r.ProfileScore.FindById(viaUnderlying).SCORE);
                r.ScoringProfile.Delete(r.ScoringProfile.FindById(viaScoring));
                r.ProfileScore.Delete(r.ProfileScore.FindById(viaUnderlying));
                // After both deletes, the Underlying lookup also returns null for the first
                // profile.
                Assert.Null(r.Underlying.FindScoringProfilingByID(viaScoring));
            }
        }
    }
}
