-- The time-sheet database on PostgreSQL: the store side of Model.ssdl.
CREATE TABLE "Member" ("Id" serial PRIMARY KEY, "Name" text NOT NULL);
CREATE TABLE "Project" ("Id" serial PRIMARY KEY, "Name" text NOT NULL);
CREATE TABLE "Effort" (
    "Id" serial PRIMARY KEY,
    "MemberId" integer NOT NULL REFERENCES "Member" ("Id"),
    "ProjectId" integer NOT NULL REFERENCES "Project" ("Id"),
    "Date" timestamp NOT NULL,
    "Hours" double precision NOT NULL,
    "Description" text
);
