using System.Data.Entity;
using System.Linq;

namespace DAO
{
    /// <summary>
    /// Copies an entity into a new object of its class; the key is left at its default unless
    /// copyKeys is true, so the copy can be inserted as a new row.
    /// </summary>
    public static class clonar
    {
        public static T CopyEntity<T>(this DbContext ctx, T entity, bool copyKeys) where T : class
        {
            T novo = System.Activator.CreateInstance<T>();
            var chaves = ((System.Data.Entity.Infrastructure.IObjectContextAdapter)ctx).ObjectContext
                .CreateObjectSet<T>().EntitySet.ElementType.KeyMembers.Select(k => k.Name).ToList();
            foreach (var prop in typeof(T).GetProperties())
            {
                if (!prop.CanWrite || (!copyKeys && chaves.Contains(prop.Name))) continue;
                if (prop.PropertyType.IsValueType || prop.PropertyType == typeof(string) || prop.PropertyType == typeof(byte[]))
                    prop.SetValue(novo, prop.GetValue(entity, null), null);
            }
            return novo;
        }
    }
}
