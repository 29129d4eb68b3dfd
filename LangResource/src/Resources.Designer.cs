using System.Resources;

namespace LangResource
{
    /// <summary>
    /// Accessor of Resources.resx: the user messages the services format, one property a key.
    /// </summary>
    public class Resources
    {
        private static ResourceManager resourceMan;

        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("LangResource.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        public static string AccTypeCreateModel_AlreadyExist
        {
            get { return ResourceManager.GetString("AccTypeCreateModel_AlreadyExist"); }
        }

        public static string CIFRegCreateModel_AlreadyExist
        {
            get { return ResourceManager.GetString("CIFRegCreateModel_AlreadyExist"); }
        }

        public static string CounterPartCreateModel_AlreadyExist
        {
            get { return ResourceManager.GetString("CounterPartCreateModel_AlreadyExist"); }
        }

        public static string CounterPartCreateModel_NotValidRange
        {
            get { return ResourceManager.GetString("CounterPartCreateModel_NotValidRange"); }
        }

        public static string CounterPartUpdateModel_NotValidRange
        {
            get { return ResourceManager.GetString("CounterPartUpdateModel_NotValidRange"); }
        }

        public static string CurrRateCreateModel_BankNoteInvalid
        {
            get { return ResourceManager.GetString("CurrRateCreateModel_BankNoteInvalid"); }
        }

        public static string CurrRateCreateModel_CurrCodeNotFound
        {
            get { return ResourceManager.GetString("CurrRateCreateModel_CurrCodeNotFound"); }
        }

        public static string CurrRateCreateModel_DuplicateCode
        {
            get { return ResourceManager.GetString("CurrRateCreateModel_DuplicateCode"); }
        }

        public static string CurrRateCreateModel_TtInvalid
        {
            get { return ResourceManager.GetString("CurrRateCreateModel_TtInvalid"); }
        }

        public static string CurrRateUpdateModel_CodeNotFound
        {
            get { return ResourceManager.GetString("CurrRateUpdateModel_CodeNotFound"); }
        }

        public static string CurrRateUpdateModel_DifferentRate
        {
            get { return ResourceManager.GetString("CurrRateUpdateModel_DifferentRate"); }
        }

        public static string CustCreateModel_DuplicateId
        {
            get { return ResourceManager.GetString("CustCreateModel_DuplicateId"); }
        }

        public static string CustEmpCreateModel_Assigned
        {
            get { return ResourceManager.GetString("CustEmpCreateModel_Assigned"); }
        }

        public static string RefCityCreateModel_DuplicateCode
        {
            get { return ResourceManager.GetString("RefCityCreateModel_DuplicateCode"); }
        }

        public static string RefCountryCreateModel_DuplicateCode
        {
            get { return ResourceManager.GetString("RefCountryCreateModel_DuplicateCode"); }
        }

        public static string RefCurrCreateModel_DuplicateCode
        {
            get { return ResourceManager.GetString("RefCurrCreateModel_DuplicateCode"); }
        }

        public static string RefCustLevelCreateModel_DuplicateCode
        {
            get { return ResourceManager.GetString("RefCustLevelCreateModel_DuplicateCode"); }
        }

        public static string RefIdTypeCreateModel_DuplicateCode
        {
            get { return ResourceManager.GetString("RefIdTypeCreateModel_DuplicateCode"); }
        }
    }
}
