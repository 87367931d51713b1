-- Tables of the HR database that RalrolioUnitOfWork maps.
CREATE TABLE "Empleado" ("Id" serial PRIMARY KEY, "Sociedad" text NOT NULL, "Matricula" text NOT NULL,
  "Nif" text, "Nombre" text, "FechaModificacion" timestamp NOT NULL);
CREATE TABLE "HRInfinityEnvio" ("Id" serial PRIMARY KEY, "EmpleadoId" int NOT NULL REFERENCES "Empleado",
  "FechaCarga" timestamp NOT NULL, "Estado" int NOT NULL, "IdHRInfinity" text, "Mensaje" text);
CREATE TABLE "Absentismo" ("Id" serial PRIMARY KEY, "EmpleadoId" int NOT NULL REFERENCES "Empleado",
  "Tipo" text NOT NULL, "FechaInicio" date NOT NULL, "FechaFin" date, "FechaModificacion" timestamp NOT NULL);
CREATE TABLE "HRInfinityAbsentismo" ("Id" serial PRIMARY KEY, "AbsentismoId" int NOT NULL REFERENCES "Absentismo",
  "FechaCarga" timestamp NOT NULL, "Fichero" text);
