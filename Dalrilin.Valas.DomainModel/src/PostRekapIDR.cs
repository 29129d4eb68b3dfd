/*
 * Plain request data: an office code plus TglDari and TglSampai as ints.
 */
namespace Dalrilin.Valas.DomainModel
{
    public class PostRekapIDR
    {
        public int TglDari { get; set; }
        public int TglSampai { get; set; }
        public string OfficeCode { get; set; }
    }
}
