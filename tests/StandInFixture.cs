using System;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using StandIn;
using Weldalor.Core;
using Weldalor.Foundation.DataEntity.ValueObject;
using Weldalor.Foundation.ValueObject;
using Weldalor.Interfaces;
using Xunit;

namespace Weldalor.Tests
{
    /// <summary>
    /// Hosts the stand-in's service in-process at the configured address, for the tests of the jobs.
    /// </summary>
    public class StandInFixture : IDisposable
    {
        public readonly ValueObjectServiceStandIn Service = new ValueObjectServiceStandIn();

        public ServiceHost Host;

        public StandInFixture()
        {
            Host = Service.Open();
        }

        public void Dispose()
        {
            Host.Close();
        }
    }

    [CollectionDefinition("stand-in")]
    public class StandInCollection : ICollectionFixture<StandInFixture>
    {
    }

    /// <summary>
    /// What the job tests share. The store is shared, so each test names its data with a tag of its own.
    /// </summary>
    [Collection("stand-in")]
    public abstract class JobTests
    {
        protected readonly StandInFixture Fixture;
        protected readonly string Tag = Guid.NewGuid().ToString("N").Substring(0, 8);

        protected JobTests(StandInFixture fixture)
        {
            Fixture = fixture;
        }

        /// <summary>
        /// Starts a job and awaits the completion that it reports through done.
        /// </summary>
        protected static async Task<AsyncCompletedEventArgs> Run(Action<TaskCompletionSource<AsyncCompletedEventArgs>> start)
        {
            var done = new TaskCompletionSource<AsyncCompletedEventArgs>();
            start(done);
            if (await Task.WhenAny(done.Task, Task.Delay(20000)) != done.Task)
            {
                throw new TimeoutException("The job reported no completion.");
            }
            return done.Task.Result;
        }

        /// <summary>
        /// Starts jobs that report through one shared event, all before the first reply, and awaits
        /// one raise of that event for each of them.
        /// </summary>
        protected static async Task<AsyncCompletedEventArgs[]> AtOnce(Action<AsyncCompletedEventHandler> listen, params Action[] jobs)
        {
            var raised = new ConcurrentQueue<AsyncCompletedEventArgs>();
            await Run(done =>
            {
                listen((s, e) =>
                {
                    raised.Enqueue(e);
                    if (raised.Count == jobs.Length)
                    {
                        done.TrySetResult(e);
                    }
                });
                foreach (var job in jobs)
                {
                    job();
                }
            });
            return raised.ToArray();
        }

        protected static Task Query(ValueObjectModel model)
        {
            return Run(done =>
            {
                model.QueryCompleted += (s, e) => done.TrySetResult(null);
                model.QueryAsync(new Request { What = ValueObjectModel.QueryIdentityClass });
            });
        }

        /// <summary>
        /// A new model, loaded as a screen loads it.
        /// </summary>
        protected static async Task<ValueObjectModel> Load()
        {
            var model = new ValueObjectModel();
            await Query(model);
            return model;
        }

        /// <summary>
        /// Puts a category with values (one per OrderNo) into the stand-in's store, all in one status.
        /// </summary>
        protected string Seed(string name, string status, params int[] orderNos)
        {
            var category = new V_ValueObjectClass { ValueObjectClassId = Guid.NewGuid().ToString(), Name = Tag + name, DataStatus = status };
            foreach (var orderNo in orderNos)
            {
                category.V_ValueObject.Add(new V_ValueObject
                {
                    ValueObjectId = Guid.NewGuid().ToString(), Name = name + orderNo, OrderNo = orderNo, DataStatus = status
                });
            }
            Fixture.Service.AddValueObjectClass(new ObservableCollection<V_ValueObjectClass> { category }, "");
            return category.ValueObjectClassId;
        }

        protected static async Task<ValueObjectClass> AddCategory(ValueObjectModel model, string name)
        {
            var category = new ValueObjectClass { Name = name };
            var e = await Run(done =>
            {
                model.ValueObjectClasses.AddCompleted += (s, a) => done.TrySetResult(a);
                model.ValueObjectClasses.Add(category);
            });
            Assert.Null(e.Error);
            return category;
        }

        /// <summary>
        /// Starts a removal from the collection and awaits its RemoveCompleted.
        /// </summary>
        protected static Task<AsyncCompletedEventArgs> Removal<T>(NotificationObjectCollection<T> items, Action start)
        {
            return Run(done =>
            {
                items.RemoveCompleted += (s, e) => done.TrySetResult(e);
                start();
            });
        }

        protected static Task<AsyncCompletedEventArgs> Save(IFoundationObject item)
        {
            return Run(done =>
            {
                item.SaveChangedCompleted += (s, e) => done.TrySetResult(e);
                item.SaveChangedAsync();
            });
        }

        protected static Task<AsyncCompletedEventArgs> Publish(IFoundationObject item)
        {
            return Run(done =>
            {
                item.PublishCompleted += (s, e) => done.TrySetResult(e);
                item.PublishAsync();
            });
        }

        protected static Task<AsyncCompletedEventArgs> Disable(IFoundationObject item)
        {
            return Run(done =>
            {
                item.DisableCompleted += (s, e) => done.TrySetResult(e);
                item.DisableAsync();
            });
        }
    }
}
