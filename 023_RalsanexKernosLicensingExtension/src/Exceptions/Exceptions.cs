/*
 * Turns SOAP faults from the trial web service into typed exceptions. ExceptionParser looks for a
 * marker of the form #(Name) in the fault message and picks a ServiceException subclass by that
 * name. The SOAP fault is kept as the inner exception, so its details stay reachable. Callers can
 * catch ServiceException to handle every parsed fault, or catch a subclass for a locked account,
 * bad credentials or a reached renewal limit.
 */
namespace Ralsanex.Kernos.Licensing.Extensions.Exceptions
{
    using System;
    using System.Text.RegularExpressions;
    using System.Web.Services.Protocols;

    [Serializable()]
    public class ServiceException : Exception
    {
        public ServiceException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    [Serializable]
    public class AccountLockedException : ServiceException
    {
        public AccountLockedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
    
    [Serializable]
    class ExceptionParser
    {
        public ServiceException Parse(SoapException ex)
        {
            ServiceException result;

            // Captures the word characters inside "#(...)". For example, "Fault #(AccountIsLocked)
            // raised" gives group 1 "AccountIsLocked". Only the first match in the message is
            // used.
            var regex = new Regex(@"#\((\w+)\)");

            var match = regex.Match(ex.Message);
            if (match.Success)
            {
                string exceptionType = match.Groups[1].Value;
                // Names are compared ignoring case because the third argument is true, so
                // "accountislocked" matches as well.
                if (String.Compare(exceptionType, "AccountIsLocked", true) == 0)
                {
                    result = new AccountLockedException("Account is locked.", ex);
                }
                else if (String.Compare(exceptionType, "PasswordOrUserNameIsInvalid", true) == 0)
                {
                    // Three different fault names all map to InvalidCredentialsException, and each
                    // one gets its own message.
                    result = new InvalidCredentialsException("Invalid username or password.", ex);
                }
                else if (String.Compare(exceptionType, "LoginFault", true) == 0)
                {
                    result = new InvalidCredentialsException("Login fault.", ex);
                }
                else if (String.Compare(exceptionType, "InvalidLoginException", true) == 0)
                {
                    result = new InvalidCredentialsException("Invalid login.", ex);
                }
                else if (String.Compare(exceptionType, "RenewalLimitReachedException", true) == 0)
                {
                    result = new RenewalLimitReachedException("The renewal limit has been reached.", ex);
                }
                else
                {
                    // A marker with an unlisted name still yields the base ServiceException, so a
                    // new fault name needs its own branch here to get a specific type.
                    result = new ServiceException("A generic problem occurred with the renewal. See inner exception for details.", ex);
                }
            }
            else
            {
                // This branch is taken when the message has no #(Name) marker at all.
                result = new ServiceException("Unknown service exception.", ex);
            }

            return result;
        }
    }

    [Serializable]
    public class InvalidCredentialsException : ServiceException
    {
        public InvalidCredentialsException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

    }

    [Serializable]
    public class RenewalLimitReachedException : ServiceException
    {
        public RenewalLimitReachedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
