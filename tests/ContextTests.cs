/*
 * Drives the context against a live database. Each test writes with one context and checks with a
 * fresh one, so its assertions see stored rows, not objects still tracked in memory. A GUID in
 * every name keeps each test's name filters from matching rows of other tests or of earlier runs.
 * Log and SaveTwoEfforts build the shared fixture data.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Entity.Core;
using System.Data.Entity.Core.EntityClient;
using System.Linq;
using TimeSheetReporting.Web.Model;
using Xunit;
namespace TimeSheetReporting.Web.Model.Tests
{
    /// <summary>
    /// Runs TimeSheetDatabaseEntities against the PostgreSQL database that .ci/setup creates. Each
    /// test names its rows with a name of its own.
    /// </summary>
    public class ContextTests
    {
        /// <summary>
        /// If the config has no entry of this name, the lookup yields null and reading
        /// ConnectionString fails with a type initialization error.
        /// </summary>
        private static readonly string ConnectionString = ConfigurationManager.ConnectionStrings["TimeSheetDatabaseEntities"].ConnectionString;

        /// <summary>
        /// Only the effort is added; linking it to its member and project brings them into the
        /// context as well. An invalid day makes DateTime throw ArgumentOutOfRangeException.
        /// </summary>
        private static Effort Log(TimeSheetDatabaseEntities context, Member member, Project project, int day, double hours)
        {
            Effort effort = Effort.CreateEffort(0, new DateTime(2010, 3, day), hours);
            effort.Member = member;
            effort.Project = project;
            context.AddToEffort(effort);
            return effort;
        }

        /// <summary>Saves efforts of 1 and 2 hours by a member on a project, both named name.</summary>
        private static void SaveTwoEfforts(string name)
        {
            using (TimeSheetDatabaseEntities context = new TimeSheetDatabaseEntities())
            {
                Member member = Member.CreateMember(0, name);
                Project project = Project.CreateProject(0, name);
                // Days 1 and 2 carry 1 and 2 hours: later tests rely on this order and on the
                // total of 3.
                Log(context, member, project, 1, 1);
                Log(context, member, project, 2, 2);
                context.SaveChanges();
            }
        }

        [Fact]
        public void SavedEffortsAreReadBackWithTheirMemberAndProject()
        {
            string name = "Saved " + Guid.NewGuid();
            using (TimeSheetDatabaseEntities context = new TimeSheetDatabaseEntities())
            {
                Member member = Member.CreateMember(0, name);
                Project site = Project.CreateProject(0, "Site");
                Project office = Project.CreateProject(0, "Office");
                context.AddToMember(member);
                context.AddToProject(site);
                context.AddToProject(office);
                Effort late = Log(context, member, site, 2, 3);
                Log(context, member, office, 1, 5).Description = "Planning";
                context.SaveChanges();
                // Every entity was created with id 0, so nonzero ids show that SaveChanges wrote
                // the generated keys back.
                Assert.NotEqual(0, member.Id);
                Assert.NotEqual(site.Id, office.Id);
                Assert.NotEqual(0, late.Id);
            }
            using (TimeSheetDatabaseEntities context = new TimeSheetDatabaseEntities())
            {
                // Both efforts pass Hours > 1 (5 and 3). Ordered by day, the office effort (day 1)
                // comes before the site effort (day 2), even though it was logged second.
                List<Effort> efforts = context.Effort.Include("Member").Include("Project").Where(e => e.Member.Name == name && e.Hours > 1).OrderBy(e => e.Date).ToList();
                Assert.Equal(new[] { "Office", "Site" }, efforts.Select(e => e.Project.Name));
                Assert.Equal(new[] { "Planning", null }, efforts.Select(e => e.Description));
                // Both efforts point at one member row, and the context resolves it to a single
                // instance.
                Assert.Same(efforts[0].Member, efforts[1].Member);
            }
        }

        [Fact]
        public void ContextsOpenedByConnectionStringAndByConnectionShareTheDatabase()
        {
            string first = "First " + Guid.NewGuid();
            string second = "Second " + Guid.NewGuid();
            using (TimeSheetDatabaseEntities context = new TimeSheetDatabaseEntities(ConnectionString))
            {
                context.AddToMember(Member.CreateMember(0, first));
                context.SaveChanges();
            }
            // The context is disposed before the connection, because the usings unwind in reverse
            // order.
            using (EntityConnection connection = new EntityConnection(ConnectionString))
            using (TimeSheetDatabaseEntities context = new TimeSheetDatabaseEntities(connection))
            {
                // Single shows that the row saved by the first context is visible through this
                // connection, and only once, since the name is unique.
                Assert.Single(context.Member.Where(m => m.Name == first));
                context.AddToMember(Member.CreateMember(0, second));
                context.SaveChanges();
            }
            using (TimeSheetDatabaseEntities context = new TimeSheetDatabaseEntities(ConnectionString))
            {
                Assert.Single(context.Member.Where(m => m.Name == second));
            }
        }

        [Fact]
        public void ChangedAndDeletedEffortsAreSeenByANewContext()
        {
            string name = "Changed " + Guid.NewGuid();
            SaveTwoEfforts(name);
            using (TimeSheetDatabaseEntities context = new TimeSheetDatabaseEntities())
            {
                // Ordered by day, efforts[0] is the 1-hour effort and efforts[1] the 2-hour one.
                // After the update and the delete, only 6.5 should remain.
                List<Effort> efforts = context.Effort.Where(e => e.Member.Name == name).OrderBy(e => e.Date).ToList();
                efforts[0].Hours = 6.5;
                context.DeleteObject(efforts[1]);
                context.SaveChanges();
            }
            using (TimeSheetDatabaseEntities context = new TimeSheetDatabaseEntities())
            {
                Assert.Equal(new[] { 6.5 }, context.Effort.Where(e => e.Member.Name == name).Select(e => e.Hours).ToArray());
            }
        }

        [Fact]
        public void ReferencesAndCollectionsLoadFromTheDatabase()
        {
            string name = "Loaded " + Guid.NewGuid();
            SaveTwoEfforts(name);
            using (TimeSheetDatabaseEntities context = new TimeSheetDatabaseEntities())
            {
                // There is no Include here, so Member stays null until the reference is loaded
                // explicitly.
                Effort effort = context.Effort.First(e => e.Project.Name == name);
                Assert.Null(effort.Member);
                effort.MemberReference.Load();
                Assert.Equal(name, effort.Member.Name);
                // Loading the reference fetches only the member. Its Effort collection holds just
                // the effort already tracked until Load brings in the other one.
                Assert.Single(effort.Member.Effort);
                effort.Member.Effort.Load();
                Assert.Equal(2, effort.Member.Effort.Count);
            }
            using (TimeSheetDatabaseEntities context = new TimeSheetDatabaseEntities())
            {
                // Include loads both efforts with the project: 1 + 2 = 3 hours.
                Assert.Equal(3, context.Project.Include("Effort").Single(p => p.Name == name).Effort.Sum(e => e.Hours));
            }
        }

        [Fact]
        public void AnEffortWithoutAMemberIsRefusedWithItsSave()
        {
            string name = "Refused " + Guid.NewGuid();
            using (TimeSheetDatabaseEntities context = new TimeSheetDatabaseEntities())
            {
                Project project = Project.CreateProject(0, name);
                context.AddToProject(project);
                Effort effort = Effort.CreateEffort(0, new DateTime(2010, 3, 1), 1);
                // The effort is never added directly. Linking it to the tracked project brings it
                // into the context, and SaveChanges then refuses the whole save because the effort
                // has no member. The second context checks that the project was not stored either.
                effort.Project = project;
                Assert.Throws<UpdateException>(() => context.SaveChanges());
            }
            using (TimeSheetDatabaseEntities context = new TimeSheetDatabaseEntities())
            {
                Assert.Empty(context.Project.Where(p => p.Name == name));
            }
        }
    }
}
