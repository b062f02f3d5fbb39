using System;
using System.Linq.Expressions;

namespace Ralsanex.Kernos.Framework.Core
{
    /// <summary>
    /// Declared nowhere; written from its callers (018's presenters and organisers), which name a parameter for
    /// Guard through a lambda: FrameworkTools.GetMemberName(() => view) gives "view".
    /// </summary>
    public static class FrameworkTools
    {
        public static string GetMemberName<T>(Expression<Func<T>> memberExpression)
        {
            Guard.ThrowIfParamNull(memberExpression, "memberExpression");
            Expression body = memberExpression.Body;
            UnaryExpression conversion = body as UnaryExpression;
            if (conversion != null)
            {
                body = conversion.Operand;
            }
            MemberExpression member = body as MemberExpression;
            if (member == null)
            {
                throw new ArgumentException("The expression does not name a member.", "memberExpression");
            }
            return member.Member.Name;
        }
    }
}
