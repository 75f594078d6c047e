[assembly: System.Data.Entity.Core.Objects.DataClasses.EdmSchemaAttribute()]
[assembly: System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipAttribute("TimeSheetDatabaseModel", "FK_Effort_Member", "Member", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.One, typeof(TimeSheetReporting.Web.Model.Member), "Effort", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.Many, typeof(TimeSheetReporting.Web.Model.Effort))]
[assembly: System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipAttribute("TimeSheetDatabaseModel", "FK_Effort_Project", "Project", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.One, typeof(TimeSheetReporting.Web.Model.Project), "Effort", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.Many, typeof(TimeSheetReporting.Web.Model.Effort))]
namespace TimeSheetReporting.Web.Model {
    /// <summary>
    /// Object context for the "TimeSheetDatabaseEntities" container. Every constructor names that
    /// container as the default, so set names such as "Effort" in CreateQuery and AddObject resolve
    /// against it.
    /// </summary>
    public class TimeSheetDatabaseEntities : System.Data.Entity.Core.Objects.ObjectContext {
        private System.Data.Entity.Core.Objects.ObjectQuery<Effort> _Effort;
        private System.Data.Entity.Core.Objects.ObjectQuery<Member> _Member;
        private System.Data.Entity.Core.Objects.ObjectQuery<Project> _Project;
        /// <summary>
        /// "name=" makes Entity Framework read the connection string of that name from the
        /// application configuration. ContextTests reads the same entry for its other constructors.
        /// </summary>
        public TimeSheetDatabaseEntities() : base("name=TimeSheetDatabaseEntities", "TimeSheetDatabaseEntities") {
        }
        public TimeSheetDatabaseEntities(string connectionString) : base(connectionString, "TimeSheetDatabaseEntities") {
        }
        public TimeSheetDatabaseEntities(System.Data.Entity.Core.EntityClient.EntityConnection connection) : base(connection, "TimeSheetDatabaseEntities") {
        }
        public System.Data.Entity.Core.Objects.ObjectQuery<Effort> Effort {
            get {
                // The query is built on the first read and then kept for the life of this context,
                // so repeated reads return the same ObjectQuery instance.
                if (_Effort == null) {
                    // The text is Entity SQL naming the entity set in brackets, with no
                    // parameters.
                    _Effort = this.CreateQuery<Effort>("[Effort]", new System.Data.Entity.Core.Objects.ObjectParameter[] {});
                }
                return _Effort;
            }
        }
        public System.Data.Entity.Core.Objects.ObjectQuery<Member> Member {
            get {
                if (_Member == null) {
                    _Member = this.CreateQuery<Member>("[Member]", new System.Data.Entity.Core.Objects.ObjectParameter[] {});
                }
                return _Member;
            }
        }
        public System.Data.Entity.Core.Objects.ObjectQuery<Project> Project {
            get {
                if (_Project == null) {
                    _Project = this.CreateQuery<Project>("[Project]", new System.Data.Entity.Core.Objects.ObjectParameter[] {});
                }
                return _Project;
            }
        }
        public void AddToEffort(Effort effort) {
            // The entity is only marked as added to the "Effort" set. Nothing reaches the database
            // until SaveChanges.
            this.AddObject("Effort", effort);
        }
        public void AddToMember(Member member) {
            this.AddObject("Member", member);
        }
        public void AddToProject(Project project) {
            this.AddObject("Project", project);
        }
    }
}
