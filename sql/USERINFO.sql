-- The accounts database: each login with the SHA-256 of its master password, as hex.
CREATE DATABASE [USERINFO]
GO
USE [USERINFO]
GO
CREATE TABLE [dbo].[authentication](
	[login] [nvarchar](50) NOT NULL PRIMARY KEY,
	[passhash] [nvarchar](64) NOT NULL
) ON [PRIMARY]
GO
