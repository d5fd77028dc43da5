/*
 * Contract for one asynchronous check that takes five values and yields a Task of bool.
 */
using System.Threading.Tasks;

namespace GarmeLor.Services
{
    public interface IAuthenticationService
    {
        Task<bool> ValidateAsync(string dbKod, int terminalId, string lisansNo, string kullaniciAdi, string sifre);
    }
}
