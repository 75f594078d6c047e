/*
 * Exercises the entity classes in memory, with no context or database. Entities are built through
 * their Create factories with ids chosen by hand, since nothing generates keys here. The tests
 * then check null handling, relationship fix-up, equality, serialization and the attributes that a
 * metadata class adds.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Web.DomainServices;
using TimeSheetReporting.Web.Model;
using Xunit;
namespace TimeSheetReporting.Web.Model.Tests
{
    public class EntityTests
    {
        [Fact]
        public void NameMayNotBeNullButDescriptionMay()
        {
            // Both factories throw ConstraintException on a null name.
            Assert.Throws<ConstraintException>(() => Member.CreateMember(1, null));
            Assert.Throws<ConstraintException>(() => Project.CreateProject(1, null));
            Effort effort = Effort.CreateEffort(1, new DateTime(2010, 3, 1), 7.5);
            effort.Description = null;
            Assert.Null(effort.Description);
            Assert.Equal(7.5, effort.Hours);
        }

        [Fact]
        public void SettingMemberFixesUpTheMembersEfforts()
        {
            Member member = Member.CreateMember(1, "Ann");
            Effort effort = Effort.CreateEffort(1, new DateTime(2010, 3, 1), 2);
            effort.Member = member;
            Assert.Same(effort, member.Effort.Single());
            // Clearing the reference object itself leaves the member in place. Only setting Member
            // to null breaks the link and removes the effort from the member's collection.
            effort.MemberReference = null;
            Assert.Same(member, effort.Member);
            effort.Member = null;
            Assert.Empty(member.Effort);
        }

        [Fact]
        public void MembersAreEqualByIdAlone()
        {
            Member ann = Member.CreateMember(4, "Ann");
            // The same id with a different name gives equality and the same hash; the same name
            // with a different id does not, nor does an object of another type.
            Assert.Equal(ann, Member.CreateMember(4, "Bob"));
            Assert.Equal(ann.GetHashCode(), Member.CreateMember(4, "Bob").GetHashCode());
            Assert.NotEqual(ann, Member.CreateMember(5, "Ann"));
            Assert.False(ann.Equals(null));
            Assert.False(ann.Equals(Project.CreateProject(4, "Ann")));
        }

        [Fact]
        public void AnEffortTravelsWithItsMemberAndProject()
        {
            Effort effort = Effort.CreateEffort(3, new DateTime(2010, 3, 2), 4);
            effort.Member = Member.CreateMember(1, "Ann");
            effort.Project = Project.CreateProject(2, "Site");
            DataContractSerializer serializer = new DataContractSerializer(typeof(Effort));
            MemoryStream stream = new MemoryStream();
            serializer.WriteObject(stream, effort);
            stream.Position = 0;
            Effort copy = (Effort)serializer.ReadObject(stream);
            Assert.Equal("Ann", copy.Member.Name);
            Assert.Equal("Site", copy.Project.Name);
            // The round trip keeps back references within the graph, so the copied member points
            // at the copied effort.
            Assert.Same(copy, copy.Member.Effort.Single());
        }

        [Fact]
        public void OnlyTheMemberAndProjectOfAnEffortAreIncluded()
        {
            // The provider merges in attributes declared on the type named by Effort's
            // MetadataType attribute, so the checks see those as well as Effort's own.
            AssociatedMetadataTypeTypeDescriptionProvider provider = new AssociatedMetadataTypeTypeDescriptionProvider(typeof(Effort));
            PropertyDescriptorCollection properties = provider.GetTypeDescriptor(typeof(Effort)).GetProperties();
            Assert.NotNull(properties["Member"].Attributes[typeof(IncludeAttribute)]);
            Assert.NotNull(properties["Project"].Attributes[typeof(IncludeAttribute)]);
            Assert.Null(properties["Hours"].Attributes[typeof(IncludeAttribute)]);
            Assert.Null(properties["Description"].Attributes[typeof(IncludeAttribute)]);
        }
    }
}
