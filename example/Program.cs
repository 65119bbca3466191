/*
 * A console walkthrough of the value-object module. It queries, adds a category and two values,
 * renames and saves one value, tries to publish it twice, disables it and deletes the other,
 * printing the whole tree after each step. Each async call is paired with one Step, which blocks
 * on a shared AutoResetEvent that the completed handlers set. Every handler is subscribed before
 * the call it waits for. The completed handlers store their args in _last so that Step can rethrow
 * a failed call's Error.
 */
using System;
using System.ComponentModel;
using System.Threading;
using Weldalor.Core;
using Weldalor.Foundation.ValueObject;

namespace ValueObjectExample
{
    /// <summary>
    /// Drives the value-object module as a screen would, against the ValueObjectService stand-in
    /// (start it first, as the README says). A console has no synchronization context, so the
    /// completed events come on the thread pool and each step waits for its own.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// An AutoResetEvent remembers at most one Set and releases one wait, so each Step must
        /// match exactly one completion.
        /// </summary>
        private static readonly AutoResetEvent Done = new AutoResetEvent(false);
        /// <summary>
        /// This is not reset between steps. Step checks the args of the latest completion; before
        /// any completion it is null.
        /// </summary>
        private static AsyncCompletedEventArgs _last;

        public static void Main()
        {
            var model = new ValueObjectModel();
            // QueryCompleted carries no error and does not set _last, so the query step only
            // waits.
            model.QueryCompleted += (s, e) => Done.Set();
            model.QueryAsync(new Request { What = ValueObjectModel.QueryIdentityClass });
            Step("查询", model);

            var category = new ValueObjectClass { Name = "颜色", Code = "COLOR" };
            model.ValueObjectClasses.AddCompleted += Completed;
            model.ValueObjectClasses.Add(category);
            Step("添加分类", model);

            // The values are built only after the category's add has completed.
            var red = new ValueObject(category.Id) { Name = "红", OrderNo = 1 };
            var green = new ValueObject(category.Id) { Name = "绿", OrderNo = 2 };
            category.ValueObjects.AddCompleted += Completed;
            category.ValueObjects.Add(red);
            Step("添加值“红”", model);
            // The second Add is issued only after the first has been waited for. Two Sets with no
            // waiter would count as one signal, and the next Step would block until the timeout.
            category.ValueObjects.Add(green);
            Step("添加值“绿”", model);

            red.Name = "红色";
            red.SaveChangedCompleted += Completed;
            red.SaveChangedAsync();
            Step("改名并保存", model);

            red.PublishCompleted += Completed;
            red.PublishAsync();
            Step("发布“红色”", model);
            try
            {
                // This call is expected to throw before anything is sent. If it did not, its
                // completion would set Done and let the disable step return before its own call
                // finishes.
                red.PublishAsync();
            }
            catch (InvalidOperationException ex)
            {
                Console.WriteLine("== 再次发布被拒绝：{0}", ex.Message);
            }

            red.DisableCompleted += Completed;
            red.DisableAsync();
            Step("作废“红色”", model);

            category.ValueObjects.RemoveCompleted += Completed;
            category.ValueObjects.Remove(green);
            Step("删除“绿”", model);
        }

        private static void Completed(object sender, AsyncCompletedEventArgs e)
        {
            _last = e;
            Done.Set();
        }

        /// <summary>
        /// Waits for the step's completed event, then prints every category and value with its status.
        /// </summary>
        private static void Step(string name, ValueObjectModel model)
        {
            // Each step gets 20 seconds; after that, it fails with TimeoutException.
            if (!Done.WaitOne(TimeSpan.FromSeconds(20)))
            {
                throw new TimeoutException(name + "：服务无应答。");
            }
            if (_last != null && _last.Error != null)
            {
                // The service error is kept as the inner exception.
                throw new InvalidOperationException(name + "：" + _last.Error.Message, _last.Error);
            }
            Console.WriteLine("== {0}", name);
            foreach (var item in model.ValueObjectClasses)
            {
                // DataStatus is printed as its ToString, so it shows as whatever that property's
                // type prints.
                Console.WriteLine("{0} [{1}]", item.Name, item.DataStatus);
                foreach (var value in item.ValueObjects)
                {
                    Console.WriteLine("    {0} [{1}]", value.Name, value.DataStatus);
                }
            }
        }
    }
}
