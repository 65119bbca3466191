// Stand-in for the ValueObjectService server, which is not part of this repository. It keeps the
// categories, each with its values, in memory and does each operation's work on them, in the
// status names that the client code uses. One instance serves every call, one call at a time.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using Weldalor.Core;
using Weldalor.Foundation.DataEntity.ValueObject;

namespace StandIn
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, IncludeExceptionDetailInFaults = true)]
    public class ValueObjectServiceStandIn : IValueObjectService
    {
        private readonly List<V_ValueObjectClass> _classes = new List<V_ValueObjectClass>();

        /// <summary>
        /// Hosts the service at the address of the client endpoint in the app config.
        /// </summary>
        public ServiceHost Open()
        {
            var client = (ClientSection) ConfigurationManager.GetSection("system.serviceModel/client");
            var endpoint = client.Endpoints.Cast<ChannelEndpointElement>()
                .Single(item => item.Contract == "Foundation.ValueObject.ValueObjectService");
            var host = new ServiceHost(this);
            host.AddServiceEndpoint(typeof(IValueObjectService), new BasicHttpBinding(), endpoint.Address);
            host.Open();
            return host;
        }

        #region 值对象分类

        public ObservableCollection<V_ValueObjectClass> QueryValueObjectClass(Request request)
        {
            foreach (var item in _classes)
            {
                item.ChangeTracker.AcceptChanges();
                foreach (var value in item.V_ValueObject)
                {
                    value.ChangeTracker.AcceptChanges();
                }
            }
            return new ObservableCollection<V_ValueObjectClass>(_classes);
        }

        public void AddValueObjectClass(ObservableCollection<V_ValueObjectClass> data, string userId)
        {
            _classes.AddRange(data);
        }

        public void SaveValueObjectClass(ObservableCollection<V_ValueObjectClass> data, string userId)
        {
            foreach (var item in data)
            {
                var stored = Held(FindClass(item.ValueObjectClassId), item.ValueObjectClassId);
                stored.Name = item.Name;
                stored.Code = item.Code;
                stored.OrderNo = item.OrderNo;
                stored.Remark = item.Remark;
            }
        }

        public ObservableCollection<string> PublishValueObjectClass(ObservableCollection<string> ids, string userId)
        {
            return Act(ids, FindClass, item =>
            {
                item.DataStatus = "release";
                SetStatus(item.V_ValueObject, DataStatus.edit, "release");
            });
        }

        public ObservableCollection<string> DisableValueObjectClass(ObservableCollection<string> ids, string userId)
        {
            return Act(ids, FindClass, item =>
            {
                item.DataStatus = "disable";
                SetStatus(item.V_ValueObject, DataStatus.release, "disable");
            });
        }

        public ObservableCollection<string> DeleteValueObjectClass(ObservableCollection<string> ids, string userId)
        {
            return Act(ids, FindClass, item => _classes.Remove(item));
        }

        #endregion

        #region 值对象

        public void AddValueObject(ObservableCollection<V_ValueObject> data, string userId)
        {
            foreach (var value in data)
            {
                Held(FindClass(value.ValueObjectClassId), value.ValueObjectClassId).V_ValueObject.Add(value);
            }
        }

        public void SaveValueObject(ObservableCollection<V_ValueObject> data, string userId)
        {
            foreach (var value in data)
            {
                var stored = Held(FindValue(value.ValueObjectId), value.ValueObjectId);
                stored.Name = value.Name;
                stored.Code = value.Code;
                stored.OrderNo = value.OrderNo;
            }
        }

        public ObservableCollection<string> PublishValueObject(ObservableCollection<string> ids, string userId)
        {
            return Act(ids, FindValue, value =>
            {
                value.DataStatus = "Use";
                var owner = FindClass(value.ValueObjectClassId);
                if (Status(owner.DataStatus) == DataStatus.Draw)
                {
                    owner.DataStatus = "Use";
                }
            });
        }

        public ObservableCollection<string> DisableValueObject(ObservableCollection<string> ids, string userId)
        {
            return Act(ids, FindValue, value => value.DataStatus = "Disable");
        }

        public ObservableCollection<string> DeleteValueObject(ObservableCollection<string> ids, string userId)
        {
            return Act(ids, FindValue, value => FindClass(value.ValueObjectClassId).V_ValueObject.Remove(value));
        }

        #endregion

        #region 辅助方法

        /// <summary>
        /// Acts on each id that the store holds and answers with those ids; others are left out.
        /// </summary>
        private static ObservableCollection<string> Act<T>(IEnumerable<string> ids, Func<string, T> find, Action<T> action)
            where T : class
        {
            var done = new ObservableCollection<string>();
            foreach (var id in ids)
            {
                var item = find(id);
                if (item != null)
                {
                    action(item);
                    done.Add(id);
                }
            }
            return done;
        }

        private static DataStatus Status(string name)
        {
            return (DataStatus) Enum.Parse(typeof(DataStatus), name, true);
        }

        private static void SetStatus(IEnumerable<V_ValueObject> values, DataStatus from, string to)
        {
            foreach (var value in values.Where(item => Status(item.DataStatus) == from))
            {
                value.DataStatus = to;
            }
        }

        /// <summary>
        /// The stored entity, or a fault when the store does not hold that id.
        /// </summary>
        private static T Held<T>(T item, string id) where T : class
        {
            if (item == null)
            {
                throw new FaultException(string.Format("服务中不存在标识为“{0}”的数据。", id));
            }
            return item;
        }

        private V_ValueObjectClass FindClass(string id)
        {
            return _classes.FirstOrDefault(item => item.ValueObjectClassId == id);
        }

        private V_ValueObject FindValue(string id)
        {
            return _classes.SelectMany(item => item.V_ValueObject).FirstOrDefault(value => value.ValueObjectId == id);
        }

        #endregion
    }
}
