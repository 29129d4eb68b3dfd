/*
 * Logs requests received from mobile clients as a header with detail rows, checks request numbers
 * for duplicates, and later writes the processing outcome onto the header. The header is inserted
 * and committed first, and only then is data.Id copied onto every detail row, which are saved
 * under a second unit of work. Updating the log loads the header by id, overwrites its error code,
 * error name, error message and booking code, and commits.
 */
using Unity;
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Valas.BLL.Interface.LocalTransaction;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Exception;
using System.Collections.Generic;
using System.IO;
using System.Transactions;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using System.Security.Cryptography;
using System.ComponentModel.DataAnnotations;

namespace Dalrilin.Valas.BLL.LocalTransaction
{
    public class Trx_M_Local_Service : PagingService, ITrx_M_Local_Service
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly ITrx_M_Local_Repository mTrx_M_Local_Repository;
        private readonly ITrx_M_LocalD_Repository mTrx_M_LocalD_Repository;

        public Trx_M_Local_Service(
           [Dependency("ValasContextUoW")]
            IUnitOfWorkFactory unitOfWorkFactory,
            ITrx_M_Local_Repository _Trx_M_Local_Repository,
            ITrx_M_LocalD_Repository _Trx_M_LocalD_Repository
        )
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            mTrx_M_Local_Repository = _Trx_M_Local_Repository;
            mTrx_M_LocalD_Repository = _Trx_M_LocalD_Repository;
        }

        /// <summary>
        /// Creating Log Request Message From Mobile
        /// </summary>
        /// <param name="data">Trx_M_Local Model</param>
        /// <param name="childata">Childdata Sending Model</param>
        public void CreateLog_ReqMobile(Trx_MLocal_H data, List<Trx_MLocal_D> childata)
        {

            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            mTrx_M_Local_Repository.Create(data);
            uow.Commit();

            // A second unit of work covers the detail rows, and the header commit above has
            // already run by now. An empty childata list still reaches this Commit, leaving a
            // header with no detail rows.
            uow = m_unitOfWorkFactory.Create();
            foreach (Trx_MLocal_D items in childata)
            {
                items.Trx_M_LocalH_Id = data.Id;
                mTrx_M_LocalD_Repository.Create(items);
            }
            uow.Commit();

        }

        public bool CheckDuplicateRequest(long NoReq)
        {
            // Returns the repository's answer unchanged: true when it reports NoReq as already
            // seen, false otherwise.
            if (mTrx_M_Local_Repository.duplicateRequest(NoReq))
            {
                return true;
            }
            else
                return false;
        }

        public void UpdateLog_ReqMobile(long reqlogid, string errcode, string errname, string errormsg, string bookingcode)
        {

            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            // If no header exists for reqlogid and FindById returns null, the assignments below
            // throw a NullReferenceException before anything is updated.
            Trx_MLocal_H data = mTrx_M_Local_Repository.FindById(reqlogid);

            data.ErrorCode = errcode;
            data.ErrorCodeName = errname;
            data.ErrorMessage = errormsg;
            data.BookingCode = bookingcode;

            mTrx_M_Local_Repository.Update(data);
            uow.Commit();
        }
    }
}
