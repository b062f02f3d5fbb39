/*
 * Repository base that maps domain models to data models for an IStore and announces each
 * successful write on the message hub as ItemsSaved or ItemsDeleted. Reads go the other way: data
 * items from the store become models through the asynchronous ToModel, with lists converted
 * concurrently.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Easy.MessageHub;
using Ralsanex.Common.Models;
using Ralsanex.Common.Persistence;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace Ralsanex.Common.Repositories
{
    public abstract class RepositoryBase<TModel, TDataModel, TKey> where TDataModel : IIdentity<TKey> 
    {
        private readonly IStore<TDataModel, TKey> _store;
        private readonly IMessageHub _hub;

        protected RepositoryBase(IStore<TDataModel, TKey> store, IMessageHub hub)
        {
            _store = store;
            _hub = hub;
        }

        protected abstract TDataModel ToDataModel(TModel model);
        protected abstract Task<TModel> ToModel(TDataModel data);

        public virtual async Task<TModel> Save(TModel item)
        {
            await this._store.Upsert(this.ToDataModel(item));
            // Published only after Upsert completes; a store failure propagates and nothing is
            // published.
            this._hub.Publish(new ItemsSaved<TModel> { Items = new Collection<TModel> { item } });
            return item;
        }

        public virtual async Task<bool> Delete(TModel item)
        {
            try
            {
                await this._store.Delete(this.ToDataModel(item));
                this._hub.Publish(new ItemsDeleted<TModel> { Items = new Collection<TModel> { item } });
                return true;
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
                return false;
            }
            
        }

        public virtual async Task DeleteAll()
        {
            await this._store.DeleteAll();
            // Items stays null here, so subscribers must check All.
            this._hub.Publish(new ItemsDeleted<TModel> { All = true });
        }

        public virtual async Task<Collection<TModel>> GetAll()
        {
            var dataItems = await _store.ReadAll();
            // The store returns a Collection, which is an IReadOnlyCollection, so this picks the
            // list overload below.
            var items = await ToModel(dataItems);
            return new Collection<TModel>(items.ToList());
        }

        public virtual async Task<TModel> GetById(TKey id)
        {
            var data = await _store.ReadById(id);
            var dto = await ToModel(data);
            return dto;
        }

        protected virtual Task<TModel[]> ToModel(IReadOnlyCollection<TDataModel> dataItems)
        {
            // Task.WhenAll starts every conversion before awaiting any and keeps the input order
            // in the array.
            return Task.WhenAll(dataItems.Select(ToModel));
        }
    }
}
