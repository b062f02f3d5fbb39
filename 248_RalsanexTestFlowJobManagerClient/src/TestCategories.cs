using System;
using System.Collections.Generic;
using System.Linq;

using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.JobManager.Client
{
  /// <summary>
  /// Classe de gestion des categories de test
  /// </summary>
  internal sealed class TestCategories : Ralsanex.TestFlow.JobManager.Definitions.JobEntities<Ralsanex.TestFlow.JobManager.Definitions.ITestCategory>
  {
    /// <summary>
    /// Fonction permettant de determiner si une categorie de test est supprimable
    /// </summary>
    private readonly Func<Ralsanex.TestFlow.JobManager.Definitions.ITestCategory, bool> m_canDeleteTestCategory;
    
    /// <summary>
    /// Liste des categories supprimes a appliquer sur la base de donnees de synchronisation
    /// </summary>
    private readonly List<Ralsanex.TestFlow.JobManager.Definitions.ITestCategory> m_deletedTestCategories;

    /// <summary>
    /// Constructeur de la classe <see cref="TestCategories" />
    /// </summary>
    /// <param name="canDeleteTestCategory">
    /// Fonction permettant de determiner si une categorie de test est supprimable
    /// </param>
    public TestCategories(Func<Ralsanex.TestFlow.JobManager.Definitions.ITestCategory, bool> canDeleteTestCategory)
    {
      // A null predicate means every category may be deleted, as Delete checks for null before
      // calling it.
      m_canDeleteTestCategory = canDeleteTestCategory;
      // Removed categories are kept here after leaving RawItems so GetDirtyItems can still report
      // them to the server.
      m_deletedTestCategories = new List<ITestCategory>();
    }

    /// <summary>
    /// Retourne la liste des categories de test triees en respectant la chaine des categories liees les unes aux autres
    /// </summary>
    public List<ITestCategory> SortedItems
    {
      get
      {
        lock (EntityLock)
        {
          // With no items the live RawItems list itself is returned, not a copy.
          if (RawItems.Count == 0)
            return RawItems;
          // Items flagged IsDeleted are skipped so they do not break the chain walk.
          var items = RawItems.Where(i => !((ISynchroObjectInternal)i).IsDeleted).ToList();          
          return SortLinkedItems(items);
        }
      }
    }

    /// <summary>
    /// Merge a list of categories in the local datastore
    /// </summary>
    /// <param name="items">List of categories to merge</param>
    /// <returns>Copy of all the categories of the data store</returns>
    public override List<ITestCategory> Merge(List<ITestCategory> items)
    {
      foreach (var c in items)
        Merge(c);

      // The returned list is a copy, so callers cannot change the store through it.
      return Items.CopyAll();
    }

    /// <summary>
    /// Retourne les elements dont l'etat est marque comme etant "DIRTY"
    /// </summary>
    /// <returns>Liste d'elements "DIRTY" </returns>
    public override List<ITestCategory> GetDirtyItems()
    {
      var items = Items.Where(i => i.State == (int)SyncObjectState.Dirty).ToList();

      // Deleted categories are no longer in Items, so their DIRTY state has to be collected from
      // the deleted list as well.
      items.AddRange(m_deletedTestCategories.Where(i => i.State == (int)SyncObjectState.Dirty).ToList());

      return items;
    }

    /// <summary>
    /// Retourne la liste des elements supprimes, libre a la classe deriver de ce traiter cette liste comme bon lui semble
    /// </summary>
    /// <returns>Liste d'element marques comme etant supprimes</returns>
    public override List<ITestCategory> GetDeletedItems()
    {
      return m_deletedTestCategories.ToList();
    }

    /// <summary>
    /// Supprime les marques sur les elements supprimes, libre a chaque classe derivee de gerer ce comportement
    /// </summary>
    public override void RemoveDeletedFlagItems()
    {
      base.RemoveDeletedFlagItems();

      // Only deleted entries that have gone back to CLEAN are dropped; those still DIRTY stay
      // until they are synchronised.
      m_deletedTestCategories.RemoveAll(i => i.State == (int)SyncObjectState.Synced);
    }

    /// <summary>
    /// Cnup the content of the data store
    /// </summary>
    public override void Clear()
    {
      lock (EntityLock)
      {
        RawItems.Clear();
        m_deletedTestCategories.Clear();
      }
    }

    /// <summary>
    /// Merger one instance of type I
    /// </summary>
    /// <param name="item">Instance of type I, null allowed</param>
    /// <returns>True if succeed, false otherwise</returns>
    public override bool Merge(ITestCategory item)
    {
      if (item == null)
        return false;

      // An item with no previous and no next link has not been chained yet. This is read before
      // base.Merge, which may overwrite the links.
      var isFirstOrLasdtItem = item.PreviousObjectUniqueIdentifier == Guid.Empty && item.NextObjectUniqueIdentifier == Guid.Empty;

      // Only an unlinked item that base.Merge accepted is appended after the current tail. A null
      // item returns false, any other item returns true whatever base.Merge did.
      lock (EntityLock)
      {
        if (base.Merge(item) && isFirstOrLasdtItem)
          LinkToPreviousTestCategory(item);
      }

      return true;
    }
    /// <summary>
    /// Delete a list of categories from the data store
    /// </summary>
    /// <param name="items">List of categories to delete</param>
    /// <returns>True if succeed, false otherwise</returns>
    public override bool Delete(List<ITestCategory> items)
    {
      return Delete(items, false);
    }
    /// <summary>
    /// Delete the list of items from the synchro entities
    /// </summary>
    /// <param name="items">List of items to be deleted</param>
    /// <returns>True if succeed, false otherwise</returns>
    public override bool DeleteSyncEntities(List<ITestCategory> items)
    {
      return Delete(items, true);
    }

    /// <summary>
    /// Ajoute une categorie de test associee et placee juste apres la categorie de test passee en parametre
    /// </summary>
    /// <param name="testCategory">
    /// Categorie de test a associee avec deuxieme parametre
    /// </param>
    /// <param name="testCategoryId">
    /// Id de la categorie de test avec laquelle il faut associe la categorie de test passee en parametre
    /// </param>
    public bool InsertTestCategoryAfter(ITestCategory testCategory, Guid testCategoryId)
    {
      lock (EntityLock)
      {
      // The category that currently follows testCategoryId is found before any link changes, so
      // the new item can be placed between the two.
      var previousTestCategory = Items.Find(i => i.ObjectUniqueIdentifier == testCategoryId);
      var nextTestCategory = Items.Find(i => i.PreviousObjectUniqueIdentifier == testCategoryId);

      // The lookups above run before this null check, but they do not use testCategory.
      if (testCategory == null) 
        return false;

      if (nextTestCategory != null && previousTestCategory != null)
      {
        ((ITestCategoryInternal)testCategory).PreviousObjectUniqueIdentifier = previousTestCategory.ObjectUniqueIdentifier;
        ((ITestCategoryInternal)testCategory).NextObjectUniqueIdentifier = nextTestCategory.ObjectUniqueIdentifier;

        ((ITestCategoryInternal)previousTestCategory).NextObjectUniqueIdentifier = testCategory.ObjectUniqueIdentifier;
        ((ITestCategoryInternal)nextTestCategory).PreviousObjectUniqueIdentifier = testCategory.ObjectUniqueIdentifier;
        
        ((ISynchroObjectInternal)testCategory).State = (int)SyncObjectState.Dirty;
        ((ISynchroObjectInternal)testCategory).TimeStamp = DateTime.UtcNow;
        ((ISynchroObjectInternal)previousTestCategory).State = (int)SyncObjectState.Dirty;
        ((ISynchroObjectInternal)previousTestCategory).TimeStamp = DateTime.UtcNow;
        ((ISynchroObjectInternal)nextTestCategory).State = (int)SyncObjectState.Dirty;
        ((ISynchroObjectInternal)nextTestCategory).TimeStamp = DateTime.UtcNow;
      }
      else if (previousTestCategory != null)
      {
        ((ITestCategoryInternal)testCategory).PreviousObjectUniqueIdentifier = previousTestCategory.ObjectUniqueIdentifier;
        ((ITestCategoryInternal)previousTestCategory).NextObjectUniqueIdentifier = testCategory.ObjectUniqueIdentifier;

        ((ISynchroObjectInternal)testCategory).State = (int)SyncObjectState.Dirty;
        ((ISynchroObjectInternal)testCategory).TimeStamp = DateTime.UtcNow;
        ((ISynchroObjectInternal)previousTestCategory).State = (int)SyncObjectState.Dirty;
        ((ISynchroObjectInternal)previousTestCategory).TimeStamp = DateTime.UtcNow;
      }
      
      // If testCategoryId is not found, the item is still added, with its links unchanged and its
      // state not set to DIRTY.
      RawItems.Add(testCategory);

      return true;
      }
    }

    /// <summary>
    /// Ajoute une categorie de test associee et placee juste avant la categorie de test passee en parametre
    /// </summary>
    /// <param name="testCategory">
    /// Categorie de test a associee avec deuxieme parametre
    /// </param>
    /// <param name="testCategoryId">
    /// Id de la categorie de test avec laquelle il faut associe la categorie de test passee en parametre
    /// </param>
    public bool InsertTestCategoryBefore(ITestCategory testCategory, Guid testCategoryId)
    {
      lock (EntityLock)
      {
      // The category that currently precedes testCategoryId is found through its next link before
      // any link changes.
      var nextTestCategory = Items.Find(i => i.ObjectUniqueIdentifier == testCategoryId);
      var preTestCategory = Items.Find(i => i.NextObjectUniqueIdentifier == testCategoryId);

      if (testCategory == null) 
        return false;

      if (preTestCategory != null && nextTestCategory != null)
      {
        ((ITestCategoryInternal)testCategory).PreviousObjectUniqueIdentifier = preTestCategory.ObjectUniqueIdentifier;
        ((ITestCategoryInternal)testCategory).NextObjectUniqueIdentifier = nextTestCategory.ObjectUniqueIdentifier;

        ((ITestCategoryInternal)nextTestCategory).PreviousObjectUniqueIdentifier = testCategory.ObjectUniqueIdentifier;
        ((ITestCategoryInternal)preTestCategory).NextObjectUniqueIdentifier = testCategory.ObjectUniqueIdentifier;
        
        ((ISynchroObjectInternal)testCategory).State = (int)SyncObjectState.Dirty;
        ((ISynchroObjectInternal)testCategory).TimeStamp = DateTime.UtcNow;
        ((ISynchroObjectInternal)nextTestCategory).State = (int)SyncObjectState.Dirty;
        ((ISynchroObjectInternal)nextTestCategory).TimeStamp = DateTime.UtcNow;
        ((ISynchroObjectInternal)preTestCategory).State = (int)SyncObjectState.Dirty;
        ((ISynchroObjectInternal)preTestCategory).TimeStamp = DateTime.UtcNow;
      }
      else if (nextTestCategory != null)
      {
        ((ITestCategoryInternal)testCategory).NextObjectUniqueIdentifier = nextTestCategory.ObjectUniqueIdentifier;
        ((ITestCategoryInternal)nextTestCategory).PreviousObjectUniqueIdentifier = testCategory.ObjectUniqueIdentifier;

        ((ISynchroObjectInternal)testCategory).State = (int)SyncObjectState.Dirty;
        ((ISynchroObjectInternal)testCategory).TimeStamp = DateTime.UtcNow;
        ((ISynchroObjectInternal)nextTestCategory).State = (int)SyncObjectState.Dirty;
        ((ISynchroObjectInternal)nextTestCategory).TimeStamp = DateTime.UtcNow;
      }

      // If testCategoryId is not found, the item is still added without links.
      RawItems.Add(testCategory);

      return true;
      }
    }

    /// <summary>
    /// Ajoute une categorie de test associee devant une categorie de test.
    /// </summary>
    /// <param name="currentTestCategory">
    /// Categorie de test a lier avec la serie de categorie de test.
    /// </param>
    private void LinkToPreviousTestCategory(ITestCategory currentTestCategory)
    {
      // The tail is the item with an empty next link, excluding the item itself because it also
      // has an empty next link at this point. If several items have an empty next link, the first
      // one found is used.
      var previousTestCategory = Items.Find(tc => tc.NextObjectUniqueIdentifier.Equals(Guid.Empty) && !tc.ObjectUniqueIdentifier.Equals(currentTestCategory.ObjectUniqueIdentifier));

      //If a previous test category is not null.
      if (previousTestCategory != null)
      {
        // These casts throw if an item is another ITestCategory implementation than TestCategory.
        TestCategory previousTestCat = (TestCategory)previousTestCategory;
        TestCategory currentTestCat = (TestCategory)currentTestCategory;

        previousTestCat.NextObjectUniqueIdentifier = currentTestCategory.ObjectUniqueIdentifier;
        currentTestCat.PreviousObjectUniqueIdentifier = previousTestCategory.ObjectUniqueIdentifier;
          
        // Both sides get the same timestamp and are marked DIRTY, because both links changed.
        previousTestCat.TimeStamp = currentTestCat.TimeStamp = DateTime.UtcNow;
        previousTestCat.State = currentTestCat.State = (int)SyncObjectState.Dirty;
      }
    }

    /// <summary>
    /// Supprime une categorie de test de la liste
    /// </summary>
    /// <param name="testCategories">
    /// La categorie a supprimee
    /// </param>
    /// <param name="areSyncEntities">
    /// Est <c>true</c> si les categories sont supprimees des entites de synchronisation (sans les marquer DIRTY), sinon <c>false</c>
    /// </param>
    private bool Delete(List<ITestCategory> testCategories, bool areSyncEntities)
    {
      // An empty list succeeds at once. A null list throws here.
      if (!testCategories.Any()) 
        return true;
      
      lock (EntityLock)
      {
        foreach (var testCategory in testCategories)
        {
          // A category that may not be deleted is marked DIRTY instead of being removed, so the
          // server copy gets pushed back to this client.
          if (m_canDeleteTestCategory != null && !m_canDeleteTestCategory(testCategory))
          {
            ((ISynchroObjectInternal)testCategory).State = (int) SyncObjectState.Dirty;
            ((ISynchroObjectInternal)testCategory).TimeStamp = DateTime.UtcNow;
            continue;
          }
          // Items not in the store are skipped, so a category listed twice is only unlinked once.
          if (!RawItems.Remove(testCategory)) 
            continue;
          
          // Sync deletions come from the server and are not marked DIRTY, so they are not sent
          // back.
          if (!areSyncEntities)
          {
            ((ISynchroObjectInternal)testCategory).IsDeleted = true;
            ((ISynchroObjectInternal)testCategory).State = (int) SyncObjectState.Dirty;
            ((ISynchroObjectInternal)testCategory).TimeStamp = DateTime.UtcNow;
          }

          m_deletedTestCategories.Add(testCategory);

          // The neighbours are looked up after the removal, so the deleted item can never match
          // itself.
          var previousTestCategory = RawItems.FirstOrDefault(d => d.ObjectUniqueIdentifier == testCategory.PreviousObjectUniqueIdentifier);
          var nextTestCategory = RawItems.FirstOrDefault(d => d.ObjectUniqueIdentifier == testCategory.NextObjectUniqueIdentifier);

          // With both neighbours present, they are joined to each other. For A-B-C with B deleted,
          // A.Next becomes C and C.Previous becomes A.
          if (previousTestCategory != null && nextTestCategory != null)
          {
            ((ITestCategoryInternal)previousTestCategory).NextObjectUniqueIdentifier = nextTestCategory.ObjectUniqueIdentifier;
            ((ITestCategoryInternal)nextTestCategory).PreviousObjectUniqueIdentifier = previousTestCategory.ObjectUniqueIdentifier;
            // Relinking caused by a server-side deletion is not reported as a local change.
            if (!areSyncEntities)
            {
              ((ISynchroObjectInternal)previousTestCategory).TimeStamp = DateTime.UtcNow;
              ((ISynchroObjectInternal)previousTestCategory).State = (int)SyncObjectState.Dirty;
              ((ISynchroObjectInternal)nextTestCategory).TimeStamp = DateTime.UtcNow;
              ((ISynchroObjectInternal)nextTestCategory).State = (int)SyncObjectState.Dirty;
            }
          }
            else if (previousTestCategory == null && nextTestCategory != null)
          {
            ((ITestCategoryInternal)nextTestCategory).PreviousObjectUniqueIdentifier = Guid.Empty;
            // The deleted item was the head, so its successor becomes the new head.
            if (!areSyncEntities)
            {
              ((ISynchroObjectInternal)nextTestCategory).TimeStamp = DateTime.UtcNow;
              ((ISynchroObjectInternal)nextTestCategory).State = (int)SyncObjectState.Dirty;
            }
          }
          else if (previousTestCategory != null)
          {
            ((ITestCategoryInternal)previousTestCategory).NextObjectUniqueIdentifier = Guid.Empty;
            // The deleted item was the tail, so its predecessor becomes the new tail.
            if (!areSyncEntities)
            {
              ((ISynchroObjectInternal)previousTestCategory).TimeStamp = DateTime.UtcNow;
              ((ISynchroObjectInternal)previousTestCategory).State = (int)SyncObjectState.Dirty;
            }
          }
        }

        return true;
      }
    }

    /// <summary>
    /// Tri les categories de test
    /// </summary>
    /// <param name="items">
    /// Liste des categories a trier
    /// </param>
    /// <typeparam name="T">
    /// Type de la liste a trier (la liste doit implementer l'interface IOrderedEntity)
    /// </typeparam>
    /// <returns>
    /// Les categories trier
    /// </returns>
    private List<T> SortLinkedItems<T>(List<T> items) where T : class, Ralsanex.TestFlow.JobManager.Definitions.IOrderedEntity, Ralsanex.TestFlow.JobManager.Definitions.ISynchroObject
    {
      var sortedItems = new List<T>();
      // The head is the item with no previous link. If none has one, for example with a broken
      // chain, the first item is used.
      var head = items.FirstOrDefault(i => i.PreviousObjectUniqueIdentifier.Equals(Guid.Empty)) ?? items.FirstOrDefault();
      // A lookup grouped by previous link gives the successor of each item, and it tolerates
      // duplicate previous ids.
      var dicoItems = items.ToLookup(i => i.PreviousObjectUniqueIdentifier, i => i);

      if (head != null)
      {
        sortedItems.Add(head);
        // The first step uses a linear search. Later steps use the lookup.
        var next = items.FirstOrDefault(i => i.PreviousObjectUniqueIdentifier.Equals(head.ObjectUniqueIdentifier));

        while (next != null)
        {
          sortedItems.Add(next);
          next = dicoItems[next.ObjectUniqueIdentifier].FirstOrDefault();
          // Guards against a cycle in the links, which would otherwise loop forever.
          if (sortedItems.Count > RawItems.Count)
            break;
        }
      }

      // If a cycle was cut off or nothing could be ordered, the unsorted filtered list is
      // returned. A chain broken part way returns the linked prefix followed by the unlinked items.
      if (sortedItems.Count > items.Count || sortedItems.Count == 0)
        sortedItems = items.ToList();
      else if (sortedItems.Count < items.Count)
        sortedItems.AddRange(items.Where(i => !sortedItems.Contains(i)).ToList());

      return sortedItems;
    }
  }
}
