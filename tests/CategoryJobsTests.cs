/*
 * Runs each category job of ValueObjectModel against the service that the shared fixture hosts
 * in-process: query, add, rename and save, publish, disable, delete, and failure while the host is
 * closed. Each test seeds its own rows through the fixture's service and loads a fresh model. It
 * then runs a job through the JobTests helpers that await its completion event. Last, it checks
 * the local objects, the model's cached query result and a newly loaded model. Because the store
 * is shared, checks look only at names carrying this test's Tag or at seeded ids.
 */
using System;
using System.Collections.Concurrent;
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
    /// Each category job, through ValueObjectModel and its collections as a screen uses them,
    /// against the stand-in.
    /// </summary>
    public class CategoryJobsTests : JobTests
    {
        public CategoryJobsTests(StandInFixture fixture) : base(fixture)
        {
        }

        [Fact]
        public async Task QueryOrdersByNameAndOrderNoAndServesAnEqualRequestFromTheCache()
        {
            // b is seeded first, with values whose OrderNo is 2 then 1. The assertions below can
            // only pass if the query sorts categories by name (a before b) and values by OrderNo
            // (1 before 2).
            Seed("b", "edit", 2, 1);
            Seed("a", "edit");
            var model = await Load();
            var mine = model.ValueObjectClasses.Where(item => item.Name.StartsWith(Tag)).ToList();
            Assert.Equal(new[] { Tag + "a", Tag + "b" }, mine.Select(item => item.Name));
            Assert.Equal(new int?[] { 1, 2 }, mine[1].ValueObjects.Select(item => item.OrderNo));

            // c is stored only after the model has loaded. The equal request on the same model
            // must be answered from its cached result, so c must not appear.
            Seed("c", "edit");
            await Query(model);
            Assert.DoesNotContain(model.ValueObjectClasses, item => item.Name == Tag + "c");

            // Two queries sent at once: the second reply is loaded in its turn, not the first twice.
            var fresh = new ValueObjectModel();
            var request = new Request { What = ValueObjectModel.QueryIdentityClass };
            var loaded = new ConcurrentQueue<ValueObjectClass>();
            await AtOnce(h => fresh.QueryCompleted += (s, e) =>
            {
                // Each completion captures the instance the model holds for category a at that
                // moment. It then forwards the raise to the handler AtOnce supplied, so it counts
                // toward the two that AtOnce awaits.
                loaded.Enqueue(fresh.ValueObjectClasses[mine[0].Id]);
                h(s, null);
            }, () => fresh.QueryAsync(request), () => fresh.QueryAsync(request));
            // The instance captured first is renamed, yet the one captured last is still named a,
            // so the two completions handed over separate objects.
            loaded.First().Name = Tag + "x";
            Assert.Equal(Tag + "a", loaded.Last().Name);
        }

        [Fact]
        public async Task AddCategoryAndRefuseOneNotNew()
        {
            var model = await Load();
            var category = await AddCategory(model, Tag);
            Assert.Same(category, model.ValueObjectClasses[category.Id]);
            // Once added, the category is no longer new, so a second add is refused with an
            // exception at the call rather than through AddCompleted.
            Assert.Throws<InvalidOperationException>(() => model.ValueObjectClasses.Add(category));
            // The cached result holds it too, and so does the stand-in.
            await Query(model);
            Assert.Equal(Tag, model.ValueObjectClasses[category.Id].Name);
            Assert.Equal(Tag, (await Load()).ValueObjectClasses[category.Id].Name);

            // Two added before the first reply: both are added.
            var two = new[] { new ValueObjectClass { Name = Tag + "1" }, new ValueObjectClass { Name = Tag + "2" } };
            var categories = model.ValueObjectClasses;
            // AtOnce attaches one handler to AddCompleted and starts both adds before any reply.
            // It returns after the event has been raised twice, with one set of args per add, and
            // each must carry no error.
            Assert.All(await AtOnce(h => categories.AddCompleted += h, () => categories.Add(two[0]), () => categories.Add(two[1])),
                e => Assert.Null(e.Error));
            Assert.All(two, item => Assert.Same(item, categories[item.Id]));
        }

        [Fact]
        public async Task RenameAndSaveCategory()
        {
            var model = await Load();
            var category = await AddCategory(model, Tag);
            // A category just added has no pending edit, so saving throws. Once the rename below
            // is saved, there is nothing pending again.
            Assert.Throws<InvalidOperationException>(() => category.SaveChangedAsync());
            category.Name = Tag + "x";
            Assert.Null((await Save(category)).Error);
            Assert.Throws<InvalidOperationException>(() => category.SaveChangedAsync());
            Assert.Equal(Tag + "x", (await Load()).ValueObjectClasses[category.Id].Name);

            // Saved at once with another that is gone from the store, each is told its own outcome.
            var gone = await AddCategory(model, Tag + "g");
            // Deleting through the fixture's service bypasses the model, so gone still looks
            // present locally and its save can only fail at the service.
            Fixture.Service.DeleteValueObjectClass(new ObservableCollection<string> { gone.Id }, "");
            category.Name = Tag + "y";
            gone.Name = Tag + "h";
            // Task.WhenAll keeps the order of its tasks, so saved[0] is the outcome for category
            // and saved[1] the one for gone.
            var saved = await Task.WhenAll(Save(category), Save(gone));
            Assert.Null(saved[0].Error);
            Assert.NotNull(saved[1].Error);
        }

        [Fact]
        public async Task PublishCategoriesWithTheirValues()
        {
            string one = Seed("1", "edit", 1), two = Seed("2", "edit", 1), three = Seed("3", "edit");
            string four = Seed("4", "edit"), five = Seed("5", "edit");
            var model = await Load();
            var first = model.ValueObjectClasses[one];
            Assert.Null((await Publish(first)).Error);
            Assert.Equal(DataStatus.release, first.DataStatus);
            Assert.Equal(DataStatus.release, first.ValueObjects.Single().DataStatus);
            Assert.Throws<InvalidOperationException>(() => first.PublishAsync());

            var more = new List<ValueObjectClass> { model.ValueObjectClasses[two], model.ValueObjectClasses[three] };
            // PublishMoreAsync is called on the type and reports through PublishMoreCompleted on
            // the type, so the handler is attached there before the job starts.
            await Run(done =>
            {
                ValueObjectClass.PublishMoreCompleted += (s, e) => done.TrySetResult(e);
                ValueObjectClass.PublishMoreAsync(more, model);
            });
            Assert.All(more, item => Assert.Equal(DataStatus.release, item.DataStatus));
            Assert.Equal(DataStatus.release, more[0].ValueObjects.Single().DataStatus);
            var stored = (await Load()).ValueObjectClasses[two];
            Assert.Equal(DataStatus.release, stored.DataStatus);
            Assert.Equal(DataStatus.release, stored.ValueObjects.Single().DataStatus);

            // Two published at once: each is published.
            var pair = new[] { model.ValueObjectClasses[four], model.ValueObjectClasses[five] };
            Assert.All(await Task.WhenAll(Publish(pair[0]), Publish(pair[1])), e => Assert.Null(e.Error));
            Assert.All(pair, item => Assert.Equal(DataStatus.release, item.DataStatus));
        }

        [Fact]
        public async Task DisableCategoriesWithTheirReleasedValues()
        {
            string one = Seed("1", "release", 1), two = Seed("2", "release", 1), three = Seed("3", "release");
            string four = Seed("4", "release"), five = Seed("5", "release");
            var model = await Load();
            var first = model.ValueObjectClasses[one];
            Assert.Null((await Disable(first)).Error);
            Assert.Equal(DataStatus.disable, first.DataStatus);
            Assert.Equal(DataStatus.disable, first.ValueObjects.Single().DataStatus);

            var more = new List<ValueObjectClass> { model.ValueObjectClasses[two], model.ValueObjectClasses[three] };
            await Run(done =>
            {
                ValueObjectClass.DisableMoreCompleted += (s, e) => done.TrySetResult(e);
                ValueObjectClass.DisableMoreAsync(more, model);
            });
            Assert.All(more, item => Assert.Equal(DataStatus.disable, item.DataStatus));
            Assert.Equal(DataStatus.disable, more[0].ValueObjects.Single().DataStatus);
            Assert.Equal(DataStatus.disable, (await Load()).ValueObjectClasses[three].DataStatus);
            // Disabling the already disabled categories again is refused with an exception at the
            // call, before any completion event.
            Assert.Throws<InvalidOperationException>(() => ValueObjectClass.DisableMoreAsync(more, model));

            // Two disabled at once: each is disabled.
            var pair = new[] { model.ValueObjectClasses[four], model.ValueObjectClasses[five] };
            Assert.All(await Task.WhenAll(Disable(pair[0]), Disable(pair[1])), e => Assert.Null(e.Error));
            Assert.All(pair, item => Assert.Equal(DataStatus.disable, item.DataStatus));
        }

        [Fact]
        public async Task DeleteCategories()
        {
            // Six draft categories, one for each removal style below: by instance, by id, by a
            // list of two, and two concurrent removals, one by instance and one by id.
            var ids = new[] { Seed("1", "edit"), Seed("2", "edit"), Seed("3", "edit"), Seed("4", "edit"), Seed("5", "edit"), Seed("6", "edit") };
            var published = Seed("7", "release");
            var model = await Load();
            var categories = model.ValueObjectClasses;
            await Removal(categories, () => categories.Remove(categories[ids[0]]));
            await Removal(categories, () => categories.Remove(ids[1]));
            await Removal(categories, () => categories.Remove(new List<ValueObjectClass> { categories[ids[2]], categories[ids[3]] }));
            // Two removed before the first reply: both are removed.
            await AtOnce(h => categories.RemoveCompleted += h, () => categories.Remove(categories[ids[4]]), () => categories.Remove(ids[5]));
            // Removing a released category by id throws at the call.
            Assert.Throws<InvalidOperationException>(() => categories.Remove(published));

            Assert.DoesNotContain(categories, item => ids.Contains(item.Id));
            await Query(model);
            Assert.DoesNotContain(model.ValueObjectClasses, item => ids.Contains(item.Id));
            Assert.DoesNotContain((await Load()).ValueObjectClasses, item => ids.Contains(item.Id));
        }

        [Fact]
        public async Task ServiceErrorReachesTheCallerAndLeavesTheCategoryAsItWas()
        {
            string draft = Seed("d", "edit"), released = Seed("r", "release");
            var model = await Load();
            var category = await AddCategory(model, Tag);
            category.Name = Tag + "x";
            var added = new ValueObjectClass { Name = Tag + "n" };
            // Closing the host makes every following call fail at the service, so each job must
            // report an Error in its completion rather than throw.
            Fixture.Host.Close();
            try
            {
                Assert.NotNull((await Save(category)).Error);
                Assert.NotNull((await Run(done =>
                {
                    model.ValueObjectClasses.AddCompleted += (s, e) => done.TrySetResult(e);
                    model.ValueObjectClasses.Add(added);
                })).Error);
                Assert.NotNull((await Publish(model.ValueObjectClasses[draft])).Error);
                Assert.NotNull((await Disable(model.ValueObjectClasses[released])).Error);
            }
            finally
            {
                // Open gives a new host, which goes back into the fixture that all tests in the
                // collection share. This runs in finally, so later tests still get a service even
                // when an assertion fails.
                Fixture.Host = Fixture.Service.Open();
            }
            Assert.Equal(DataStatus.edit, category.DataStatus);
            Assert.False(model.ValueObjectClasses.Contains(added.Id));
            Assert.Equal(DataStatus.edit, model.ValueObjectClasses[draft].DataStatus);
            Assert.Equal(DataStatus.release, model.ValueObjectClasses[released].DataStatus);
            // The rename whose save failed is still pending, so saving it now that the host is
            // back succeeds.
            Assert.Null((await Save(category)).Error);
        }
    }
}
