/*
 * Runs each value job against the fixture's in-process service: adding values to loaded and newly
 * added categories, saving renames, publishing, disabling, deleting, failing while the host is
 * closed, and cloning. Tests seed tagged categories with values and load a fresh model. They run a
 * job through the shared helpers or the local AddValue, then check the local ValueObject instances
 * and a newly loaded model. Values move from Draw to Use to Disable, and publishing a value also
 * moves its category.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Weldalor.Core;
using Weldalor.Foundation.ValueObject;
using Xunit;

namespace Weldalor.Tests
{
    /// <summary>
    /// Each value job, through ValueObjectModel and a category's ValueObjects as a screen uses
    /// them, against the stand-in; and copying.
    /// </summary>
    public class ValueJobsTests : JobTests
    {
        public ValueJobsTests(StandInFixture fixture) : base(fixture)
        {
        }

        /// <summary>
        /// Builds the value with the category's Id and adds it through that category's
        /// ValueObjects. It awaits AddCompleted and asserts there was no error.
        /// </summary>
        private static async Task<ValueObject> AddValue(ValueObjectClass category, string name)
        {
            var value = new ValueObject(category.Id) { Name = name };
            var e = await Run(done =>
            {
                category.ValueObjects.AddCompleted += (s, a) => done.TrySetResult(a);
                category.ValueObjects.Add(value);
            });
            Assert.Null(e.Error);
            return value;
        }

        [Fact]
        public async Task AddValueToLoadedAndToNewCategory()
        {
            var id = Seed("a", "edit");
            var model = await Load();
            var loaded = model.ValueObjectClasses[id];
            var value = await AddValue(loaded, "v");
            Assert.Same(value, loaded.ValueObjects[value.Id]);
            // A category added in this session, and never returned by a query, must take values
            // too.
            var added = await AddCategory(model, Tag + "b");
            var other = await AddValue(added, "w");
            Assert.Same(other, added.ValueObjects[other.Id]);

            // A newly loaded model shows that both values reached the store.
            var stored = (await Load()).ValueObjectClasses;
            Assert.Equal("v", stored[id].ValueObjects.Single().Name);
            Assert.Equal("w", stored[added.Id].ValueObjects.Single().Name);

            // Two added before the first reply: both are added.
            var pair = new[] { new ValueObject(id) { Name = "x" }, new ValueObject(id) { Name = "y" } };
            var values = loaded.ValueObjects;
            // Both adds start before either reply, and AtOnce returns after AddCompleted has been
            // raised twice.
            Assert.All(await AtOnce(h => values.AddCompleted += h, () => values.Add(pair[0]), () => values.Add(pair[1])),
                e => Assert.Null(e.Error));
            Assert.All(pair, item => Assert.Same(item, values[item.Id]));
        }

        [Fact]
        public async Task RenameAndSaveValue()
        {
            var id = Seed("a", "edit", 1);
            var value = (await Load()).ValueObjectClasses[id].ValueObjects.Single();
            // A value just loaded has no edit, so saving throws. After the rename has been saved,
            // saving throws again.
            Assert.Throws<InvalidOperationException>(() => value.SaveChangedAsync());
            value.Name = "renamed";
            Assert.Null((await Save(value)).Error);
            Assert.Throws<InvalidOperationException>(() => value.SaveChangedAsync());
            Assert.Equal("renamed", (await Load()).ValueObjectClasses[id].ValueObjects.Single().Name);

            // Saved at once with another that is gone from the store, each is told its own outcome.
            var other = Seed("b", "edit", 1, 2);
            // Values come back ordered by OrderNo, so pair[1] is the one seeded with OrderNo 2,
            // which is then deleted straight through the fixture's service.
            var pair = (await Load()).ValueObjectClasses[other].ValueObjects.ToList();
            Fixture.Service.DeleteValueObject(new ObservableCollection<string> { pair[1].Id }, "");
            pair[0].Name = "kept";
            pair[1].Name = "lost";
            // WhenAll keeps order, so saved[1] is the outcome for the deleted value.
            var saved = await Task.WhenAll(Save(pair[0]), Save(pair[1]));
            Assert.Null(saved[0].Error);
            Assert.NotNull(saved[1].Error);
        }

        [Fact]
        public async Task PublishValuesAndTheirCategoryInDraw()
        {
            var id = Seed("a", "edit", 1, 2);
            var pairId = Seed("c", "edit", 1, 2);
            var model = await Load();
            var category = model.ValueObjectClasses[id];
            var value = category.ValueObjects.First();
            // Publishing the first value takes it to Use, and its draft category goes to Use as
            // well.
            Assert.Null((await Publish(value)).Error);
            Assert.Equal(DataStatus.Use, value.DataStatus);
            Assert.Equal(DataStatus.Use, category.DataStatus);
            Assert.Throws<InvalidOperationException>(() => value.PublishAsync());

            // One of them belongs to a category added since the query.
            var added = await AddCategory(model, Tag + "b");
            // One value of the loaded category and one of a category added since the query. The
            // model is passed along, and the added category is expected to become Use both locally
            // and in the store.
            var more = new List<ValueObject> { category.ValueObjects.Last(), await AddValue(added, "w") };
            await Run(done =>
            {
                ValueObject.PublishMoreCompleted += (s, e) => done.TrySetResult(e);
                ValueObject.PublishMoreAsync(more, model);
            });
            Assert.All(more, item => Assert.Equal(DataStatus.Use, item.DataStatus));
            Assert.Equal(DataStatus.Use, added.DataStatus);
            var stored = (await Load()).ValueObjectClasses[added.Id];
            Assert.Equal(DataStatus.Use, stored.DataStatus);
            Assert.Equal(DataStatus.Use, stored.ValueObjects.Single().DataStatus);

            // Two published at once: each is published.
            var pair = model.ValueObjectClasses[pairId].ValueObjects.ToList();
            Assert.All(await Task.WhenAll(Publish(pair[0]), Publish(pair[1])), e => Assert.Null(e.Error));
            Assert.All(pair, item => Assert.Equal(DataStatus.Use, item.DataStatus));
        }

        [Fact]
        public async Task DisablePublishedValuesOnly()
        {
            // Five released values: the first is disabled alone, the next two at once, and the
            // last two through DisableMoreAsync.
            var id = Seed("a", "release", 1, 2, 3, 4, 5);
            var model = await Load();
            var category = model.ValueObjectClasses[id];
            var values = category.ValueObjects.ToList();
            Assert.Null((await Disable(values[0])).Error);
            Assert.Equal(DataStatus.Disable, values[0].DataStatus);
            // Two disabled at once: each is disabled.
            Assert.All(await Task.WhenAll(Disable(values[1]), Disable(values[2])), e => Assert.Null(e.Error));

            // Skip(3) leaves values[3] and values[4].
            var more = values.Skip(3).ToList();
            await Run(done =>
            {
                ValueObject.DisableMoreCompleted += (s, e) => done.TrySetResult(e);
                ValueObject.DisableMoreAsync(more, model);
            });
            // All five must be Disable, both locally and after a new load.
            Assert.All(values, item => Assert.Equal(DataStatus.Disable, item.DataStatus));
            Assert.All((await Load()).ValueObjectClasses[id].ValueObjects, item => Assert.Equal(DataStatus.Disable, item.DataStatus));

            // A newly added value is in Draw and cannot be disabled, either singly or through
            // DisableMoreAsync. Both refusals throw at the call.
            var draft = await AddValue(category, "d");
            Assert.Throws<InvalidOperationException>(() => draft.DisableAsync());
            Assert.Throws<InvalidOperationException>(() => ValueObject.DisableMoreAsync(new List<ValueObject> { draft }, model));
        }

        [Fact]
        public async Task DeleteValues()
        {
            // Six draft values, one for each removal style: by instance, by id, by a list of two,
            // and two concurrent removals, one by instance and one by id.
            var id = Seed("a", "edit", 1, 2, 3, 4, 5, 6);
            var published = Seed("b", "release", 1);
            var model = await Load();
            var values = model.ValueObjectClasses[id].ValueObjects;
            // The ids are copied first, because the collection shrinks with each removal.
            var ids = values.Select(item => item.Id).ToList();
            await Removal(values, () => values.Remove(values[ids[0]]));
            await Removal(values, () => values.Remove(ids[1]));
            await Removal(values, () => values.Remove(new List<ValueObject> { values[ids[2]], values[ids[3]] }));
            // Two removed before the first reply: both are removed.
            await AtOnce(h => values.RemoveCompleted += h, () => values.Remove(values[ids[4]]), () => values.Remove(ids[5]));
            Assert.Empty(values);
            Assert.Empty((await Load()).ValueObjectClasses[id].ValueObjects);
            var used = model.ValueObjectClasses[published].ValueObjects;
            // A value whose category was seeded as released cannot be removed.
            Assert.Throws<InvalidOperationException>(() => used.Remove(used.Single()));
        }

        [Fact]
        public async Task ServiceErrorReachesTheCallerAndLeavesTheValuesAsTheyWere()
        {
            string draftId = Seed("d", "edit", 1), releasedId = Seed("r", "release", 1);
            var model = await Load();
            var draft = model.ValueObjectClasses[draftId].ValueObjects.Single();
            var released = model.ValueObjectClasses[releasedId].ValueObjects.Single();
            // With the host closed, each job reports an Error. The finally block stores a newly
            // opened host, so later tests have a service.
            Fixture.Host.Close();
            try
            {
                Assert.NotNull((await Publish(draft)).Error);
                Assert.NotNull((await Disable(released)).Error);
            }
            finally
            {
                Fixture.Host = Fixture.Service.Open();
            }
            // The failed jobs left both statuses as loaded.
            Assert.Equal(DataStatus.Draw, draft.DataStatus);
            Assert.Equal(DataStatus.Use, released.DataStatus);
        }

        [Fact]
        public async Task CopyCategoryWithItsValuesAndCopyValue()
        {
            var id = Seed("a", "release", 1, 2);
            var category = (await Load()).ValueObjectClasses[id];
            // Clone gives a new Id but keeps Name and status. Its values get new Ids but keep
            // their names.
            var copy = category.Clone();
            Assert.NotEqual(id, copy.Id);
            Assert.Equal(category.Name, copy.Name);
            Assert.Equal(DataStatus.release, copy.DataStatus);
            Assert.Equal(category.ValueObjects.Select(item => item.Name), copy.ValueObjects.Select(item => item.Name));
            Assert.Empty(copy.ValueObjects.Select(item => item.Id).Intersect(category.ValueObjects.Select(item => item.Id)));

            var value = category.ValueObjects.First();
            var valueCopy = value.Clone();
            Assert.NotEqual(value.Id, valueCopy.Id);
            Assert.Equal(value.Name, valueCopy.Name);
            // The copy of a released value keeps Use.
            Assert.Equal(DataStatus.Use, valueCopy.DataStatus);
            // The originals stay as they were: same key, nothing to save.
            Assert.Equal(id, category.Id);
            Assert.Throws<InvalidOperationException>(() => category.SaveChangedAsync());
            Assert.Throws<InvalidOperationException>(() => value.SaveChangedAsync());
        }
    }
}
