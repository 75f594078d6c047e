/*
 * Maps a row of the Project table, which has a key, a required Name and the Effort collection.
 * That collection is the other end of FK_Effort_Project, so adding an Effort here or setting an
 * Effort's Project updates both sides through the relationship manager. Unlike Member, it does not
 * override Equals or GetHashCode.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace TimeSheetReporting.Web.Model
{
    [EdmEntityType(NamespaceName="TimeSheetDatabaseModel", Name="Project")]
    [Serializable()]
    [DataContract(IsReference=true)]
    [MetadataType(typeof(Project.ProjectMetadata))]
    public class Project : EntityObject
    {
        private int _Id;
        private string _Name;
        /// <summary>
        /// Fills only the key and the required Name. For example, CreateProject(3, "Site") yields a
        /// project with an empty Effort collection.
        /// </summary>
        public static Project CreateProject(int id, string name)
        {
            Project project = new Project();
            project.Id = id;
            project.Name = name;
            return project;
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
        [EdmRelationshipNavigationProperty("TimeSheetDatabaseModel", "FK_Effort_Project", "Effort")]
        [SoapIgnore()]
        [XmlIgnore()]
        public EntityCollection<Effort> Effort
        {
            get
            {
                // Each call returns the same tracked collection for this entity, not a copy.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<Effort>("TimeSheetDatabaseModel.FK_Effort_Project", "Effort");
            }
            set
            {
                // Null is ignored, so assigning null leaves the current collection in place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<Effort>("TimeSheetDatabaseModel.FK_Effort_Project", "Effort", value);
                }
            }
        }

        /// <summary>
        /// Its fields mirror the entity's properties by name so data annotations can target them;
        /// the Effort field has no Include, so clients are not sent a project's efforts through it.
        /// </summary>
        internal sealed class ProjectMetadata
        {
            private ProjectMetadata() { }
            public EntityCollection<Effort> Effort;

            public int Id;

            public string Name;
        }
    }
}
