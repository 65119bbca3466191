/*
 * Checks, without any service, the rules the jobs rely on: status moves on ValueObject and
 * ValueObjectClass, validation messages, change tracking on V_ValueObjectClass and V_ValueObject,
 * and a DataContractSerializer round trip. Each test builds its objects directly and checks
 * exceptions and states step by step.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Weldalor.Core;
using Weldalor.Core.EntityCore;
using Weldalor.Foundation.DataEntity.ValueObject;
using Weldalor.Foundation.ValueObject;
using Xunit;

namespace Weldalor.Tests
{
    /// <summary>
    /// The rules that the jobs rest on and that need no service.
    /// </summary>
    public class RulesTests
    {
        [Fact]
        public void StatusOnlyMovesForwardAndLeavesTheStateAlone()
        {
            var value = new ValueObject("c") { Name = "v" };
            Assert.Equal(DataStatus.Draw, value.DataStatus);
            // AcceptChanges clears the pending Name edit, so what follows is a status change
            // alone.
            value.AcceptChanges();
            value.DataStatus = DataStatus.Use;
            // Setting the current status again throws, and so does going back from Use to Draw.
            Assert.Throws<InvalidOperationException>(() => value.DataStatus = DataStatus.Use);
            Assert.Throws<InvalidOperationException>(() => value.DataStatus = DataStatus.Draw);
            // A status change alone is no edit: there is nothing to save.
            Assert.Throws<InvalidOperationException>(() => value.SaveChangedAsync());

            var category = new ValueObjectClass();
            // A new category can be set straight to disable. From there, release is refused and
            // the status stays as it was.
            category.DataStatus = DataStatus.disable;
            Assert.Throws<InvalidOperationException>(() => category.DataStatus = DataStatus.release);
            Assert.Equal(DataStatus.disable, category.DataStatus);
        }

        [Fact]
        public void CategoryValidationReportsOneErrorAtATime()
        {
            // Code is one over its limit of 10, yet only the empty name is reported: Validate
            // reports one failing rule at a time, and the name comes before the code.
            var category = new ValueObjectClass { Code = new string('c', 11) };
            Assert.False(category.Validate());
            Assert.Equal(new[] { "名称不能为空。" }, category.GetErrors("Name").Cast<string>());
            Assert.Empty(category.GetErrors("Code"));

            category.Name = new string('n', 51);
            // Setting a property clears the reported errors, and they come back only when Validate
            // runs again.
            Assert.False(category.HasErrors);
            Assert.False(category.Validate());
            Assert.Equal(new[] { "名称不能大于50字。" }, category.GetErrors("Name").Cast<string>());

            category.Name = "n";
            Assert.False(category.Validate());
            Assert.Equal(new[] { "编码不能大于10字。" }, category.GetErrors("Code").Cast<string>());

            // Code may be null, and Remark has the same 50-character limit as Name.
            category.Code = null;
            category.Remark = new string('r', 51);
            Assert.False(category.Validate());
            Assert.Equal(new[] { "描述不能大于50字。" }, category.GetErrors("Remark").Cast<string>());

            category.Remark = "r";
            Assert.True(category.Validate());
            Assert.False(category.HasErrors);
        }

        [Fact]
        public void ValueValidationChecksTheName()
        {
            var value = new ValueObject("c");
            Assert.False(value.Validate());
            Assert.Equal(new[] { "名称不能为空。" }, value.GetErrors("Name").Cast<string>());
            value.Name = new string('n', 51);
            Assert.False(value.Validate());
            Assert.Equal(new[] { "名称不能大于50字。" }, value.GetErrors("Name").Cast<string>());
            // 50 characters is accepted, while 51 was refused above.
            value.Name = new string('n', 50);
            Assert.True(value.Validate());
            Assert.False(value.HasErrors);
        }

        [Fact]
        public void EntityTracksItsChanges()
        {
            var category = new V_ValueObjectClass { ValueObjectClassId = "a", Name = "n" };
            Assert.Equal(ObjectState.Added, category.ChangeTracker.State);
            // The key can still change while the entity is Added and StartTracking has not been
            // called.
            category.ValueObjectClassId = "b";

            category.ChangeTracker.AcceptChanges();
            category.Name = "m";
            Assert.Equal(ObjectState.Modified, category.ChangeTracker.State);

            category.StartTracking();
            // Once tracking has started, the key is fixed.
            Assert.Throws<InvalidOperationException>(() => category.ValueObjectClassId = "c");
            var entry = new V_ValueObject { ValueObjectId = "e" };
            // Adding a child stamps it with the parent's current key, b, and turns its tracking
            // on. Replacing the whole collection while tracking is refused.
            category.V_ValueObject.Add(entry);
            Assert.Equal("b", entry.ValueObjectClassId);
            Assert.True(entry.ChangeTracker.ChangeTrackingEnabled);
            Assert.Throws<InvalidOperationException>(() => category.V_ValueObject = new TrackableCollection<V_ValueObject>());
        }

        [Fact]
        public void EntitySentThroughTheSerializerArrivesUnchangedAndTracking()
        {
            var sent = new V_ValueObjectClass { ValueObjectClassId = "a", Name = "n" };
            sent.V_ValueObject.Add(new V_ValueObject { ValueObjectId = "e", Name = "v" });
            // Both objects are set to Unchanged before sending, so the received states show what
            // serialization keeps.
            sent.ChangeTracker.AcceptChanges();
            sent.V_ValueObject[0].ChangeTracker.AcceptChanges();

            var serializer = new DataContractSerializer(typeof(V_ValueObjectClass));
            var stream = new MemoryStream();
            serializer.WriteObject(stream, sent);
            // Writing left the stream at its end, so it is rewound for ReadObject.
            stream.Position = 0;
            var received = (V_ValueObjectClass) serializer.ReadObject(stream);

            var entry = received.V_ValueObject.Single();
            Assert.Equal(ObjectState.Unchanged, received.ChangeTracker.State);
            Assert.Equal(ObjectState.Unchanged, entry.ChangeTracker.State);
            Assert.Equal("a", entry.ValueObjectClassId);
            // The received entity tracks without StartTracking being called: its key is fixed, and
            // a Name edit makes the child Modified.
            Assert.True(received.ChangeTracker.ChangeTrackingEnabled);
            Assert.Throws<InvalidOperationException>(() => entry.ValueObjectId = "f");
            entry.Name = "w";
            Assert.Equal(ObjectState.Modified, entry.ChangeTracker.State);
        }
    }
}
