/*
 * Maps a row of the Member table, which has a key, a required Name and an Effort collection. That
 * collection is the other end of FK_Effort_Member, so it and each Effort's Member property stay in
 * step through the relationship manager. Equality and hashing use only the key, not object
 * identity.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace TimeSheetReporting.Web.Model
{
    [EdmEntityType(NamespaceName="TimeSheetDatabaseModel", Name="Member")]
    [Serializable()]
    [DataContract(IsReference=true)]
    [MetadataType(typeof(Member.MemberMetadata))]
    public class Member : EntityObject
    {
        private int _Id;
        private string _Name;
        public override bool Equals(object obj)
        {
            if ((obj == null))
            {
                return false;
            }
            Member other = (obj as Member);
            if ((other == null))
            {
                return false;
            }
            // Two Members with the same Id are equal even when their Names differ or they are
            // separate instances; new Members still on the default Id of 0 all equal each other.
            return this.Id.Equals(other.Id);
        }
        public override int GetHashCode()
        {
            // Agrees with Equals. Because Id has a setter, changing it while a Member is in a
            // hashed set or dictionary leaves it stored under its old hash.
            return this.Id.GetHashCode();
        }
        public static Member CreateMember(int id, string name)
        {
            Member member = new Member();
            member.Id = id;
            member.Name = name;
            return member;
        }
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                this.ReportPropertyChanging("Id");
                this._Id = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Id");
            }
        }
        [DataMember()]
        [EdmScalarProperty(IsNullable=false)]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this.ReportPropertyChanging("Name");
                // Passing false makes a null Name throw, matching the non-nullable column.
                this._Name = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Name");
            }
        }
        [DataMember()]
        [EdmRelationshipNavigationProperty("TimeSheetDatabaseModel", "FK_Effort_Member", "Effort")]
        [SoapIgnore()]
        [XmlIgnore()]
        public EntityCollection<Effort> Effort
        {
            get
            {
                // Returns the live collection, so adding an Effort here also sets that Effort's
                // Member. Its metadata field has no Include, unlike the Member and Project fields
                // on Effort.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<Effort>("TimeSheetDatabaseModel.FK_Effort_Member", "Effort");
            }
            set
            {
                // Null is ignored, so this setter cannot clear the collection; it only installs a
                // supplied collection object.
                if ((value != null))
                {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<Effort>("TimeSheetDatabaseModel.FK_Effort_Member", "Effort", value);
                }
            }
        }

        internal sealed class MemberMetadata
        {
            private MemberMetadata() { }
            public EntityCollection<Effort> Effort;

            public int Id;

            public string Name;
        }
    }
}
