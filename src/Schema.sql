CREATE TABLE IF NOT EXISTS "Messages" (
  "Id" serial PRIMARY KEY,
  "Author" text NOT NULL,
  "Text" text NOT NULL,
  "PostTime" timestamp NOT NULL,
  "VotesCount" int4 NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS "Votes" (
  "MessageId" int4 NOT NULL REFERENCES "Messages" ("Id"),
  "VoterIP" text NOT NULL,
  "VoteTime" timestamp NOT NULL,
  "Positive" bool NOT NULL,
  PRIMARY KEY ("MessageId", "VoterIP")
);
