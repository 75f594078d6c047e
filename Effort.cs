/*
 * Maps one row of the Effort table: a number of hours logged on a date, linked to one Member and
 * one Project. Scalar setters go through Entity Framework change notification, while the two
 * navigations are not stored in fields but read and written through the entity's relationship
 * manager. They use the FK_Effort_Member and FK_Effort_Project associations, whose other ends are
 * the Effort collections on Member and Project. The nested metadata class tells the domain service
 * which related entities travel with an Effort.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Web.DomainServices;
using System.Xml.Serialization;
namespace TimeSheetReporting.Web.Model
{
    [EdmEntityType(NamespaceName="TimeSheetDatabaseModel", Name="Effort")]
    [Serializable()]
    [DataContract(IsReference=true)]
    [MetadataType(typeof(Effort.EffortMetadata))]
    public class Effort : EntityObject
    {
        private int _Id;
        private System.DateTime _Date;
        private double _Hours;
        private string _Description;
        /// <summary>
        /// Sets only the three non-nullable columns. For example, CreateEffort(7, d, 1.5) gives Id
        /// 7 and Hours 1.5, with Description null and no Member or Project attached.
        /// </summary>
        public static Effort CreateEffort(int id, System.DateTime date, double hours)
        {
            Effort effort = new Effort();
            effort.Id = id;
            effort.Date = date;
            effort.Hours = hours;
            return effort;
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
                // The changing/changed pair around the assignment lets the change tracker record
                // the old value; writing the field directly would leave the edit unnoticed when
                // saving.
                this.ReportPropertyChanging("Id");
                this._Id = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Id");
            }
        }
        [DataMember()]
        [EdmScalarProperty(IsNullable=false)]
        public System.DateTime Date
        {
            get
            {
                return this._Date;
            }
            set
            {
                this.ReportPropertyChanging("Date");
                this._Date = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Date");
            }
        }
        [DataMember()]
        [EdmScalarProperty(IsNullable=false)]
        public double Hours
        {
            get
            {
                return this._Hours;
            }
            set
            {
                this.ReportPropertyChanging("Hours");
                this._Hours = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Hours");
            }
        }
        [DataMember()]
        [EdmScalarProperty()]
        public string Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                this.ReportPropertyChanging("Description");
                // Passing true lets null through, matching the nullable column; the Name setters
                // on Member and Project pass false and reject null.
                this._Description = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Description");
            }
        }
        [DataMember()]
        [EdmRelationshipNavigationProperty("TimeSheetDatabaseModel", "FK_Effort_Member", "Member")]
        [SoapIgnore()]
        [XmlIgnore()]
        public Member Member
        {
            get
            {
                // Value is null when no Member is related or the reference has not been loaded.
                // Because both ends belong to FK_Effort_Member, setting it also updates the
                // matching Member.Effort collection.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Member>("TimeSheetDatabaseModel.FK_Effort_Member", "Member").Value;
            }
            set
            {
                ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Member>("TimeSheetDatabaseModel.FK_Effort_Member", "Member").Value = value;
            }
        }
        [Browsable(false)]
        [DataMember()]
        public EntityReference<Member> MemberReference
        {
            get
            {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Member>("TimeSheetDatabaseModel.FK_Effort_Member", "Member");
            }
            set
            {
                // A null assignment is ignored, so this setter cannot detach the member; it only
                // installs a supplied reference object, and clearing the relation goes through
                // Member.
                if ((value != null))
                {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<Member>("TimeSheetDatabaseModel.FK_Effort_Member", "Member", value);
                }
            }
        }
        [DataMember()]
        [EdmRelationshipNavigationProperty("TimeSheetDatabaseModel", "FK_Effort_Project", "Project")]
        [XmlIgnore()]
        [SoapIgnore()]
        public Project Project
        {
            get
            {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Project>("TimeSheetDatabaseModel.FK_Effort_Project", "Project").Value;
            }
            set
            {
                ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Project>("TimeSheetDatabaseModel.FK_Effort_Project", "Project").Value = value;
            }
        }
        [DataMember()]
        [Browsable(false)]
        public EntityReference<Project> ProjectReference
        {
            get
            {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Project>("TimeSheetDatabaseModel.FK_Effort_Project", "Project");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<Project>("TimeSheetDatabaseModel.FK_Effort_Project", "Project", value);
                }
            }
        }

        /// <summary>
        /// Its fields mirror the entity's properties by name, so attributes placed on them apply to
        /// those properties; the private constructor stops it from being created.
        /// </summary>
        internal sealed class EffortMetadata
        {
            private EffortMetadata() { }
            public System.DateTime Date;

            public string Description;

            public double Hours;

            public int Id;

            /// <summary>
            /// Include makes the domain service send the related Member with each Effort whenever
            /// the query has loaded it; Project below works the same way.
            /// </summary>
            [IncludeAttribute()]
            public Member Member;

            [IncludeAttribute()]
            public Project Project;
        }
    }
}
