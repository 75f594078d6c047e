namespace TimeSheetReporting.Web.Model {
    public class TimeSheetDatabaseEntities : System.Data.Objects.ObjectContext {
        private System.Data.Objects.ObjectQuery<Effort> _Effort;
        private System.Data.Objects.ObjectQuery<Member> _Member;
        private System.Data.Objects.ObjectQuery<Project> _Project;
        public TimeSheetDatabaseEntities() : base("name=TimeSheetDatabaseEntities", "TimeSheetDatabaseEntities") {
        }
        public TimeSheetDatabaseEntities(string connectionString) : base(connectionString, "TimeSheetDatabaseEntities") {
        }
        public TimeSheetDatabaseEntities(System.Data.EntityClient.EntityConnection connection) : base(connection, "TimeSheetDatabaseEntities") {
        }
        public System.Data.Objects.ObjectQuery<Effort> Effort {
            get {
                if (_Effort == null) {
                    _Effort = this.CreateQuery<Effort>("[Effort]", new System.Data.Objects.ObjectParameter[] {});
                }
                return _Effort;
            }
        }
        public System.Data.Objects.ObjectQuery<Member> Member {
            get {
                if (_Member == null) {
                    _Member = this.CreateQuery<Member>("[Member]", new System.Data.Objects.ObjectParameter[] {});
                }
                return _Member;
            }
        }
        public System.Data.Objects.ObjectQuery<Project> Project {
            get {
                if (_Project == null) {
                    _Project = this.CreateQuery<Project>("[Project]", new System.Data.Objects.ObjectParameter[] {});
                }
                return _Project;
            }
        }
        public void AddToEffort(Effort effort) {
            this.AddObject("Effort", effort);
        }
        public void AddToMember(Member member) {
            this.AddObject("Member", member);
        }
        public void AddToProject(Project project) {
            this.AddObject("Project", project);
        }
    }
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="TimeSheetDatabaseModel", Name="Effort")]
    public class Effort : System.Data.Objects.DataClasses.EntityObject {
        private int _Id;
        private System.DateTime _Date;
        private double _Hours;
        private string _Description;
        public static Effort CreateEffort(int id, System.DateTime date, double hours) {
            Effort effort = new Effort();
            effort.Id = id;
            effort.Date = date;
            effort.Hours = hours;
            return effort;
        }
        [System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id {
            get {
                return _Id;
            }
            set {
                this.ReportPropertyChanging("Id");
                this._Id = System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Id");
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(IsNullable=false)]
        public System.DateTime Date {
            get {
                return _Date;
            }
            set {
                this.ReportPropertyChanging("Date");
                this._Date = System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Date");
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(IsNullable=false)]
        public double Hours {
            get {
                return _Hours;
            }
            set {
                this.ReportPropertyChanging("Hours");
                this._Hours = System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Hours");
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Data.Objects.DataClasses.EdmScalarPropertyAttribute()]
        public string Description {
            get {
                return _Description;
            }
            set {
                this.ReportPropertyChanging("Description");
                this._Description = System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Description");
            }
        }
        [System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("TimeSheetDatabaseModel", "FK_Effort_Member", "Member")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Member Member {
            get {
                return ((System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Member>("TimeSheetDatabaseModel.FK_Effort_Member", "Member").Value;
            }
            set {
                ((System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Member>("TimeSheetDatabaseModel.FK_Effort_Member", "Member").Value = value;
            }
        }
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Data.Objects.DataClasses.EntityReference<Member> MemberReference {
            get {
                return ((System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Member>("TimeSheetDatabaseModel.FK_Effort_Member", "Member");
            }
            set {
                if ((value != null)) {
                    ((System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<Member>("TimeSheetDatabaseModel.FK_Effort_Member", "Member", value);
                }
            }
        }
        [System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("TimeSheetDatabaseModel", "FK_Effort_Project", "Project")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Project Project {
            get {
                return ((System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Project>("TimeSheetDatabaseModel.FK_Effort_Project", "Project").Value;
            }
            set {
                ((System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Project>("TimeSheetDatabaseModel.FK_Effort_Project", "Project").Value = value;
            }
        }
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Data.Objects.DataClasses.EntityReference<Project> ProjectReference {
            get {
                return ((System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Project>("TimeSheetDatabaseModel.FK_Effort_Project", "Project");
            }
            set {
                if ((value != null)) {
                    ((System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<Project>("TimeSheetDatabaseModel.FK_Effort_Project", "Project", value);
                }
            }
        }
    }
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="TimeSheetDatabaseModel", Name="Member")]
    public class Member : System.Data.Objects.DataClasses.EntityObject {
        private int _Id;
        private string _Name;
        public static Member CreateMember(int id, string name) {
            Member member = new Member();
            member.Id = id;
            member.Name = name;
            return member;
        }
        [System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id {
            get {
                return _Id;
            }
            set {
                this.ReportPropertyChanging("Id");
                this._Id = System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Id");
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(IsNullable=false)]
        public string Name {
            get {
                return _Name;
            }
            set {
                this.ReportPropertyChanging("Name");
                this._Name = System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Name");
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("TimeSheetDatabaseModel", "FK_Effort_Member", "Effort")]
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Data.Objects.DataClasses.EntityCollection<Effort> Effort {
            get {
                return ((System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<Effort>("TimeSheetDatabaseModel.FK_Effort_Member", "Effort");
            }
            set {
                if ((value != null)) {
                    ((System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<Effort>("TimeSheetDatabaseModel.FK_Effort_Member", "Effort", value);
                }
            }
        }
    }
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="TimeSheetDatabaseModel", Name="Project")]
    public class Project : System.Data.Objects.DataClasses.EntityObject {
        private int _Id;
        private string _Name;
        public static Project CreateProject(int id, string name) {
            Project project = new Project();
            project.Id = id;
            project.Name = name;
            return project;
        }
        [System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id {
            get {
                return _Id;
            }
            set {
                this.ReportPropertyChanging("Id");
                this._Id = System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Id");
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(IsNullable=false)]
        public string Name {
            get {
                return _Name;
            }
            set {
                this.ReportPropertyChanging("Name");
                this._Name = System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Name");
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("TimeSheetDatabaseModel", "FK_Effort_Project", "Effort")]
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Data.Objects.DataClasses.EntityCollection<Effort> Effort {
            get {
                return ((System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<Effort>("TimeSheetDatabaseModel.FK_Effort_Project", "Effort");
            }
            set {
                if ((value != null)) {
                    ((System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<Effort>("TimeSheetDatabaseModel.FK_Effort_Project", "Effort", value);
                }
            }
        }
    }
}
