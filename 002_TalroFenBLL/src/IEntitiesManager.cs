/*
 * Contract for listing, saving and deleting one entity type.
 */
using System.Collections.Generic;

namespace TalroFen.BLL
{
  public interface IEntitiesManager<T>
  {
    List<T> SelectAll();

    void Save(T entity);

    void Delete(T entity);
  }
}
