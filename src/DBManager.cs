/*
 * Stores and reads a user's passwords, identities and notes in per-user SQL Server databases, and
 * keeps account logins with their stored hashes in a separate USERINFO database. Each call opens
 * its own SqlConnection from the configured server string plus an Initial Catalog, runs one or
 * more commands and closes it. The static DBName picks the catalog for most calls, so it must be
 * set first. Password values are AES-CBC encrypted with a key derived by SHA-256 from the hash
 * that getPassHash finds under a login equal to the database name. Methods that change entries
 * catch failures and show them in a MessageBox, while reads, account calls and CreateDB let
 * exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlTypes;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data;
using System.Reflection.Emit;
using System.ComponentModel.Design;
using System.Security.Cryptography;
using System.IO;

namespace PassVolt
{
    /// <summary>
    /// Holds no instance state; DBName and Server are its only shared fields, so every caller sees
    /// the same current database.
    /// </summary>
    static class DBManager
    {
        //store the database name currently in use
        public static string DBName = "";

        //the server and sign-in part of every connection string, from App.config
        private static readonly string Server = ConfigurationManager.ConnectionStrings["PassVolt"].ConnectionString;

        //method to return a list of passwords stored in the provided database
        public static List<Password> GetPasswords(string dbName)
        {
            //password return list
            List<Password> PasswordList = new List<Password>();

            string Hashkey;
            bool decryptionValidity;

            // The key material is the USERINFO hash stored under a login equal to dbName; if no
            // such login exists the lookup throws before any connection to dbName is opened.
            Hashkey = getPassHash(dbName);

            //connect to database
            SqlConnection con = new SqlConnection(Server + "; Initial Catalog=" + dbName);
            con.Open();
            //grab all from passwords table
            SqlCommand query = new SqlCommand(@"SELECT * FROM [" + QuoteIdentifier(dbName) + "].[dbo].[Passwords]", con);
            SqlDataReader reader = query.ExecuteReader();

            //create lists of all results and store them in the list
            using (reader)
            {
                // i is the position of the row just added, so PasswordList[i] always refers to the
                // new Password being filled.
                int i = 0;
                while (reader.Read())
                {
                    PasswordList.Add(new Password());
                    PasswordList[i].Name = reader["name"].ToString();
                    PasswordList[i].Login = reader["login"].ToString();
                    PasswordList[i].Url = reader["url"].ToString();
                    if (reader["password"].ToString() != null)
                    {
                        (PasswordList[i].Pw, decryptionValidity) = Decrypt(reader["password"].ToString(), reader["iv"].ToString(), Hashkey);
                        // Decrypt reports false when the ciphertext or key does not decode, for
                        // example if the account hash changed after encryption; Pw then holds null
                        // and only a console line records it.
                        if (!decryptionValidity)
                            Console.WriteLine("password is null for some reason");
                    }
                    else
                        PasswordList[i].Pw = null;
                    if (reader["password_history3"].ToString() != null)
                    {
                        // A NULL cell reads as an empty string through ToString, and
                        // DecryptHistory passes empty strings through unchanged, so a row edited
                        // once gets history1 decrypted and history2 and history3 as empty strings.
                        PasswordList[i].Pw_history1 = DecryptHistory(reader["password_history1"].ToString(), reader["iv_history1"].ToString(), Hashkey);
                        PasswordList[i].Pw_history2 = DecryptHistory(reader["password_history2"].ToString(), reader["iv_history2"].ToString(), Hashkey);
                        PasswordList[i].Pw_history3 = DecryptHistory(reader["password_history3"].ToString(), reader["iv_history3"].ToString(), Hashkey);
                    }
                    else if (reader["password_history2"].ToString() != null)
                    {
                        PasswordList[i].Pw_history1 = reader["password_history1"].ToString();
                        PasswordList[i].Pw_history2 = reader["password_history2"].ToString();
                    }
                    else if (reader["password_history1"].ToString() != null)
                    {
                        PasswordList[i].Pw_history1 = reader["password_history1"].ToString();
                    }

                    // The IDENTITY index column is the key that EditPassword and DeleteEntry later
                    // use to find this row.
                    PasswordList[i].Index = (int)reader["index"];
                    i++;
                    
                }
                //close the reader
                reader.Close();
            }
            con.Close();

            //return list
            return PasswordList;
        }

        //method to get all identities from database
        public static List<Identity> GetIdentities()
        {
            //identity return list
            List<Identity> IdentityList = new List<Identity>();

            //connect to database
            SqlConnection con = new SqlConnection(Server + "; Initial Catalog=" + DBName);
            con.Open();
            //grab all from identities table
            SqlCommand query = new SqlCommand(@"SELECT * FROM [" + QuoteIdentifier(DBName) + "].[dbo].[Identities]", con);
            SqlDataReader reader = query.ExecuteReader();

            //create lists of all results and store them in the list
            using (reader)
            {
                int i = 0;
                while (reader.Read())
                {
                    IdentityList.Add(new Identity());

                    IdentityList[i].name = reader["name"].ToString();
                    IdentityList[i].address = reader["address"].ToString();
                    // latitude and longitude are nvarchar columns parsed with the invariant
                    // culture, so a stored "40.71" reads as 40.71f on any machine locale; text
                    // that does not parse, including an empty or NULL cell, throws FormatException
                    // out of this method.
                    IdentityList[i].latitude = float.Parse(reader["latitude"].ToString(), CultureInfo.InvariantCulture);
                    IdentityList[i].longitude = float.Parse(reader["longitude"].ToString(), CultureInfo.InvariantCulture);
                    IdentityList[i].maiden_name = reader["maiden_name"].ToString();
                    // birth_data is a date column, so ToString formats the returned DateTime with
                    // the current culture rather than giving the stored date text.
                    IdentityList[i].birth_data = reader["birth_data"].ToString();
                    IdentityList[i].phone_h = reader["phone_h"].ToString();
                    IdentityList[i].phone_w = reader["phone_w"].ToString();
                    IdentityList[i].email_u = reader["email_u"].ToString();
                    IdentityList[i].email_d = reader["email_d"].ToString();
                    IdentityList[i].username = reader["username"].ToString();
                    IdentityList[i].password = reader["password"].ToString();
                    IdentityList[i].domain = reader["domain"].ToString();
                    IdentityList[i].useragent = reader["useragent"].ToString();
                    IdentityList[i].ipv4 = reader["ipv4"].ToString();
                    IdentityList[i].macaddress = reader["macaddress"].ToString();
                    IdentityList[i].plasticcard = reader["plasticcard"].ToString();
                    IdentityList[i].cardexpir = reader["cardexpir"].ToString();
                    IdentityList[i].bonus = reader["bonus"].ToString();
                    IdentityList[i].company = reader["company"].ToString();
                    IdentityList[i].color = reader["color"].ToString();
                    IdentityList[i].uuid = reader["uuid"].ToString();
                    IdentityList[i].height = reader["height"].ToString();
                    IdentityList[i].weight = reader["weight"].ToString();
                    IdentityList[i].blood = reader["blood"].ToString();
                    IdentityList[i].eye = reader["eye"].ToString();
                    IdentityList[i].hair = reader["hair"].ToString();
                    IdentityList[i].pict = reader["pict"].ToString();
                    IdentityList[i].url = reader["url"].ToString();
                    IdentityList[i].sport = reader["sport"].ToString();
                    IdentityList[i].ipv4_url = reader["ipv4_url"].ToString();
                    IdentityList[i].email_url = reader["email_url"].ToString();
                    IdentityList[i].domain_url = reader["domain_url"].ToString();
                    // index goes through text and int.Parse here, while the other readers cast it
                    // directly; both yield the IDENTITY value.
                    IdentityList[i].index = int.Parse(reader["index"].ToString());

                    i++;

                }
                //close the reader
                reader.Close();

            }
            con.Close();

            //return list
            return IdentityList;
        }

        //method to get all notes from database
        public static List<Note> GetNotes()
        {
            //note return list
            List<Note> NoteList = new List<Note>();

            //connect to database
            SqlConnection con = new SqlConnection(Server + "; Initial Catalog=" + DBName);
            con.Open();
            //grab all from notes table
            SqlCommand query = new SqlCommand(@"SELECT * FROM [" + QuoteIdentifier(DBName) + "].[dbo].[Notes]", con);
            SqlDataReader reader = query.ExecuteReader();

            //create lists of all results and store them in the list
            using (reader)
            {
                while (reader.Read())
                {
                    // Name and Note match the Notes columns created in CreateDB; a NULL note or
                    // name becomes an empty string through ToString.
                    NoteList.Add(new Note { name = reader["Name"].ToString(), text = reader["Note"].ToString(), index = (int)reader["index"] });
                }
                //close the reader
                reader.Close();
            }
            con.Close();

            //return list
            return NoteList;
        }

        //method to delete an entry from any table of your choosing
        public static void DeleteEntry(int index, string table)
        {
            try
            {
                // The table name is bracket-quoted with QuoteIdentifier, so any of the three
                // tables can be named; only the index value is sent as a parameter.
                SqlConnection db = new SqlConnection(Server + "; Initial Catalog=" + DBName);
                db.Open();

                //connect to db delete based on index
                SqlCommand query = new SqlCommand(@"DELETE FROM [" + QuoteIdentifier(DBName) + "].[dbo].["+QuoteIdentifier(table)+"] WHERE [index] = @index", db);
                // An index with no matching row deletes nothing and raises no error.
                query.Parameters.AddWithValue("@index", index);
                query.ExecuteNonQuery();

                //close connection
                db.Close();
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message);
            }
        }

        //method to add a new password
        public static void AddPassword(string name, string login, string password, string url)
        {
            string Hashkey;

            // The key comes from the hash stored under the login equal to DBName, so DBName must
            // name an account's database.
            Hashkey = getPassHash(DBName);

            // Each call draws a fresh random IV, so the same password saved twice gives different
            // ciphertexts; the IV is stored beside the ciphertext because Decrypt needs it.
            var result = Encrypt(password, Hashkey);

            password = result.ciphertext;

            // Only the database work is inside the try; a failed hash lookup above propagates to
            // the caller instead of reaching the MessageBox.
            try
            {
                //connect to database
                SqlConnection db = new SqlConnection(Server + "; Initial Catalog=" + DBName);
                db.Open();
                //insert passwords
                SqlCommand query = new SqlCommand(@"INSERT INTO dbo.passwords (name,login,password,url,iv) VALUES (@name,@login,@password, @url, @iv)", db);
                query.Parameters.AddWithValue("@name", name);
                query.Parameters.AddWithValue("@login", login);
                query.Parameters.AddWithValue("@password", password);
                query.Parameters.AddWithValue("@url", url);
                query.Parameters.AddWithValue("@iv", result.iv);
                // index is not supplied because the IDENTITY column assigns it, and the history
                // columns start as NULL.
                query.ExecuteNonQuery();
                //close connection
                db.Close();
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message);
            }

        }

        //method to edit an existing password
        public static void EditPassword(string name, string login, string password, string url, int index)
        {
            string Hashkey;

            // Same key source as AddPassword, so DBName must be set before editing.
            Hashkey = getPassHash(DBName);

            var result = Encrypt(password, Hashkey);

            password = result.ciphertext;

            try
            {
                //connect to database
                SqlConnection db = new SqlConnection(Server + "; Initial Catalog=" + DBName);
                db.Open();

                //command to log down previous passwords
                SqlCommand query1 = new SqlCommand(@"UPDATE [dbo].[Passwords] SET password_history3 = password_history2, password_history2 = password_history1, password_history1 = password, iv_history3 = iv_history2, iv_history2 = iv_history1, iv_history1 = iv WHERE [index] = @index;", db);
                // The history shift must run before the second update because it copies the
                // current password and iv. T-SQL evaluates every right-hand side against the row
                // as it was before the statement, so one UPDATE moves all slots: current D with
                // history A, B, C becomes history D, A, B, and C is dropped.
                query1.Parameters.AddWithValue("@index", index);
                query1.ExecuteNonQuery();

                //connect to database and update password
                SqlCommand query = new SqlCommand(@"UPDATE dbo.passwords SET name = @name, login = @login, password = @password, url = @url, iv = @iv WHERE [index] = @index", db);
                query.Parameters.AddWithValue("@name", name);
                query.Parameters.AddWithValue("@login", login);
                query.Parameters.AddWithValue("@password", password);
                query.Parameters.AddWithValue("@iv", result.iv);
                query.Parameters.AddWithValue("@url", url);
                query.Parameters.AddWithValue("@index", index);
                // The new ciphertext and its IV replace the current pair together; keeping them in
                // the same row is what lets GetPasswords decrypt it later.
                query.ExecuteNonQuery();
                //close connection
                db.Close();
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message);
            }

        }

        //method to add a note
        public static void AddNote(string Name, string Note, string dbName)
        {
            try
            {
                //connect to database
                SqlConnection db = new SqlConnection(Server + "; Initial Catalog=" + dbName);
                // Uses the dbName argument rather than DBName, so the note goes to whichever
                // catalog the caller names; index is assigned by IDENTITY.
                db.Open();
                //insert into notes
                SqlCommand query = new SqlCommand(@"INSERT INTO dbo.Notes (Name,Note) VALUES (@Name,@Note)", db);
                query.Parameters.AddWithValue("@Name", Name);
                query.Parameters.AddWithValue("@Note", Note);
                query.ExecuteNonQuery();
                //close connection
                db.Close();
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message);
            }

        }

        //method to add a new identity
        public static void AddIdentity(Identity identity)
        {
            try
            {
                //connect to database
                SqlConnection db = new SqlConnection(Server + "; Initial Catalog=" + DBName);
                db.Open();
                //insert identity
                SqlCommand query = new SqlCommand(@"INSERT INTO dbo.Identities (name, address, latitude, longitude, maiden_name, birth_data, phone_h,  phone_w, email_u, email_d, username, password, domain, useragent, ipv4, macaddress, plasticcard, cardexpir,  bonus, company, color, uuid, height, weight, blood, eye, hair, pict, url, sport, ipv4_url, email_url, domain_url) VALUES (@name, @address, @latitude, @longitude, @maiden_name, @birth_data, @phone_h, @phone_w, @email_u, @email_d, @username, @password, @domain, @useragent, @ipv4, @macaddress, @plasticcard, @cardexpir, @bonus, @company, @color, @uuid, @height, @weight, @blood, @eye, @hair, @pict, @url, @sport, @ipv4_url, @email_url, @domain_url)", db);
                // Every column except index is supplied. AddWithValue infers each parameter type
                // from the property value, so latitude and longitude go as floats into nvarchar
                // columns and SQL Server converts them to text.
                query.Parameters.AddWithValue("@name", identity.name);
                query.Parameters.AddWithValue("@address", identity.address);
                query.Parameters.AddWithValue("@latitude", identity.latitude);
                query.Parameters.AddWithValue("@longitude", identity.longitude);
                query.Parameters.AddWithValue("@maiden_name", identity.maiden_name);
                query.Parameters.AddWithValue("@birth_data", identity.birth_data);
                query.Parameters.AddWithValue("@phone_h", identity.phone_h);
                query.Parameters.AddWithValue("@phone_w", identity.phone_w);
                query.Parameters.AddWithValue("@email_u", identity.email_u);
                query.Parameters.AddWithValue("@email_d", identity.email_d);
                query.Parameters.AddWithValue("@username", identity.username);
                query.Parameters.AddWithValue("@password", identity.password);
                query.Parameters.AddWithValue("@domain", identity.domain);
                query.Parameters.AddWithValue("@useragent", identity.useragent);
                query.Parameters.AddWithValue("@ipv4", identity.ipv4);
                query.Parameters.AddWithValue("@macaddress", identity.macaddress);
                query.Parameters.AddWithValue("@plasticcard", identity.plasticcard);
                query.Parameters.AddWithValue("@cardexpir", identity.cardexpir);
                query.Parameters.AddWithValue("@bonus", identity.bonus);
                query.Parameters.AddWithValue("@company", identity.company);
                query.Parameters.AddWithValue("@color", identity.color);
                query.Parameters.AddWithValue("@uuid", identity.uuid);
                query.Parameters.AddWithValue("@height", identity.height);
                query.Parameters.AddWithValue("@weight", identity.weight);
                query.Parameters.AddWithValue("@blood", identity.blood);
                query.Parameters.AddWithValue("@eye", identity.eye);
                query.Parameters.AddWithValue("@hair", identity.hair);
                query.Parameters.AddWithValue("@pict", identity.pict);
                query.Parameters.AddWithValue("@url", identity.url);
                query.Parameters.AddWithValue("@sport", identity.sport);
                query.Parameters.AddWithValue("@ipv4_url", identity.ipv4_url);
                query.Parameters.AddWithValue("@email_url", identity.email_url);
                query.Parameters.AddWithValue("@domain_url", identity.domain_url);


                query.ExecuteNonQuery();
                //close connection
                db.Close();
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message);
            }

        }

        //method to edit an existing identity
        public static void EditIdentity(string name, string email, string maiden, string phone_h, string address, string company, string plasticcard, string sport, int index)
        {
            try
            {

                //connect to database and update identity
                SqlConnection db = new SqlConnection(Server + "; Initial Catalog=" + DBName);
                db.Open();
                // Only these nine columns change; every other column of the row keeps its stored
                // value.
                SqlCommand query = new SqlCommand(@"UPDATE dbo.Identities SET name = @name, email_u = @email_u, email_d = @email_d, maiden_name = @maiden, phone_h = @phone_h, address = @address, company = @company, plasticcard = @plasticcard, sport = @sport WHERE [index] = @index", db);
                query.Parameters.AddWithValue("@name", name);
                // The address is split at its first '@': "user@host" stores email_u "user" and
                // email_d "host". Without an '@', IndexOf returns -1, Substring throws, and the
                // catch below shows the message with nothing updated.
                query.Parameters.AddWithValue("@email_u", email.Substring(0, email.IndexOf('@')));
                query.Parameters.AddWithValue("@email_d", email.Substring(email.IndexOf('@')+1));
                query.Parameters.AddWithValue("@maiden", maiden);
                query.Parameters.AddWithValue("@phone_h", phone_h);
                query.Parameters.AddWithValue("@address", address);
                query.Parameters.AddWithValue("@company", company);
                query.Parameters.AddWithValue("@plasticcard", plasticcard);
                query.Parameters.AddWithValue("@sport", sport);
                query.Parameters.AddWithValue("@index", index);
                query.ExecuteNonQuery();
                //close connection
                db.Close();
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message);
            }

        }

        //method to get the database name to be returned
        public static string GetDB()
        {
            // Returns a fixed catalog name regardless of DBName or any account.
            return "cst_test";
        }
        //Method to create a new database using the provided name
        public static void CreateDB(string newDBName)
        {
            // Define the connection string to connect to the master database
            string connectionString = Server + "; Initial Catalog=master";

            //escape the name for use as an identifier and inside string literals
            string quotedName = QuoteIdentifier(newDBName);
            // quotedName doubles ] for the bracketed identifier and literalName doubles ' for the
            // N'...' literals, so o'k]x becomes [o'k]]x] and N'o''k]x'.
            string literalName = newDBName?.Replace("'", "''");

            //script to create the database with its data and log files
            string scriptText = $@"CREATE DATABASE [{quotedName}] CONTAINMENT = NONE ON  PRIMARY ( NAME = N' {literalName} ', FILENAME = N'D:\rdsdbdata\DATA\{literalName}.mdf' , SIZE = 8192KB , MAXSIZE = UNLIMITED, FILEGROWTH = 10%) LOG ON ( NAME = N'{literalName}_log', FILENAME = N'D:\rdsdbdata\DATA\{literalName}_log.ldf' , SIZE = 1024KB , MAXSIZE = 2048GB , FILEGROWTH = 10%) WITH CATALOG_COLLATION = DATABASE_DEFAULT";

            // Establish a connection and create the new database
            SqlConnection conn = new SqlConnection(connectionString);
            // Connects to master because the new catalog does not exist until the script runs.
            conn.Open();

            SqlCommand cmd = new SqlCommand(scriptText, conn);
            cmd.ExecuteNonQuery();


            //command to access the new database
            SqlCommand useDB = new SqlCommand($"USE [{quotedName}]", conn);
            // USE changes this connection's current database, so the CREATE TABLE commands below
            // land in the new catalog; they must run on this same connection.
            useDB.ExecuteNonQuery();

            //set the options used by the create table queries
            SqlCommand ansi = new SqlCommand("SET ANSI_NULLS ON", conn);
            // These session options stay in force for the rest of this connection and apply to the
            // tables created next.
            ansi.ExecuteNonQuery();
            SqlCommand ident = new SqlCommand("SET QUOTED_IDENTIFIER ON", conn);
            ident.ExecuteNonQuery();


            //create notes table
            SqlCommand newtable = new SqlCommand(@"CREATE TABLE [dbo].[Notes](
	            [Name] [nvarchar](50) NULL,
	            [Note] [text] NULL,
	            [index] [int] IDENTITY(1,1) NOT NULL) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]", conn);
            // Note is a text column, hence TEXTIMAGE_ON; IDENTITY(1,1) numbers rows from 1.
            newtable.ExecuteNonQuery();

            //create passwords  table
            SqlCommand newtable1 = new SqlCommand(@"CREATE TABLE [dbo].[Passwords](
	            [name] [nvarchar](50) NULL,
	            [login] [nvarchar](50) NULL,
	            [password] [nvarchar](max) NULL,
	            [password_history1] [nvarchar](max) NULL,
	            [password_history2] [nvarchar](max) NULL,
	            [password_history3] [nvarchar](max) NULL,
	            [url] [nvarchar](100) NULL,
	            [index] [int] IDENTITY(1,1) NOT NULL,
                [iv] [nvarchar](50) NULL,
                [iv_history1] [nvarchar](50) NULL,
                [iv_history2] [nvarchar](50) NULL,
                [iv_history3] [nvarchar](50) NULL
            ) ON [PRIMARY]", conn);
            // Passwords holds the current ciphertext and three history slots, each with its own IV
            // column; a 16-byte IV is 24 Base64 characters, within nvarchar(50).
            newtable1.ExecuteNonQuery();

            SqlCommand newtable2 = new SqlCommand(@"CREATE TABLE [dbo].[Identities](
                [name] [nvarchar](50) NULL,
	            [address] [nvarchar](100) NULL,
	            [latitude] [nvarchar](15) NULL,
	            [longitude] [nvarchar](15) NULL,
	            [maiden_name] [nvarchar](15) NULL,
	            [birth_data] [date] NULL,
	            [phone_h] [nvarchar](20) NULL,
	            [phone_w] [nvarchar](20) NULL,
	            [email_u] [nvarchar](20) NULL,
	            [email_d] [nvarchar](20) NULL,
	            [username] [nvarchar](20) NULL,
	            [password] [nvarchar](20) NULL,
	            [domain] [nvarchar](20) NULL,
	            [useragent] [nvarchar](200) NULL,
	            [ipv4] [nchar](15) NULL,
	            [macaddress] [nchar](17) NULL,
	            [plasticcard] [nvarchar](20) NULL,
	            [cardexpir] [nchar](5) NULL,
	            [bonus] [nvarchar](10) NULL,
	            [company] [nvarchar](50) NULL,
	            [color] [nvarchar](15) NULL,
	            [uuid] [nvarchar](50) NULL,
	            [height] [nvarchar](10) NULL,
	            [weight] [nvarchar](10) NULL,
	            [blood] [nchar](3) NULL,
	            [eye] [nvarchar](10) NULL,
	            [hair] [nvarchar](50) NULL,
	            [pict] [nvarchar](20) NULL,
	            [url] [nvarchar](100) NULL,
	            [sport] [nvarchar](20) NULL,
	            [ipv4_url] [nvarchar](100) NULL,
	            [email_url] [nvarchar](100) NULL,
	            [domain_url] [nvarchar](100) NULL,
	            [index] [int] IDENTITY(1,1) NOT NULL
            ) ON [PRIMARY]", conn);
            // Identities keeps coordinates as text, read back by float.Parse in GetIdentities, and
            // birth_data as a date.
            newtable2.ExecuteNonQuery();

            //close connection
            conn.Close();
        }

        /// <summary>
        /// Returns true when at least one authentication row has exactly this login, read through
        /// HasRows while the connection is still open.
        /// </summary>
        public static bool SearchAccount(string loginName)
        {
            SqlConnection con = new SqlConnection(Server + "; Initial Catalog=USERINFO");
            con.Open();
            SqlCommand query = new SqlCommand(@"SELECT * FROM [USERINFO].[dbo].[authentication] WHERE login = @login", con);
            query.Parameters.AddWithValue("@login", loginName);
            SqlDataReader reader = query.ExecuteReader();
            bool found = reader.HasRows;
            //close the connection, which closes the reader
            con.Close();
            return (found);
        }

        //method to store a new account's login and master password hash
        public static void AddAccount(string login, string passhash)
        {
            SqlConnection con = new SqlConnection(Server + "; Initial Catalog=USERINFO");
            con.Open();
            SqlCommand query = new SqlCommand(@"INSERT INTO [USERINFO].[dbo].[authentication] (login, passhash) VALUES (@login, @passhash)", con);
            query.Parameters.AddWithValue("@login", login);
            query.Parameters.AddWithValue("@passhash", passhash);
            // The hash is stored as given; it later keys encryption through getPassHash, so
            // changing it makes existing ciphertexts fail to decrypt.
            query.ExecuteNonQuery();
            con.Close();
        }

        /// <summary>
        /// GetPasswords, AddPassword and EditPassword pass a database name as user, so the login
        /// and the database name must match.
        /// </summary>
        public static string getPassHash(string user)
        {
            SqlConnection con = new SqlConnection(Server + "; Initial Catalog=USERINFO");
            con.Open();
            string hash;

            //look up the stored hash for the login
            using (SqlCommand hashGet = new SqlCommand(@"SELECT passhash FROM [USERINFO].[dbo].[authentication] WHERE login = @user ", con))
            {
                hashGet.Parameters.AddWithValue("@user", user);
                // ExecuteScalar yields the first column of the first row, or null when no login
                // matches, in which case ToString throws NullReferenceException.
                hash = hashGet.ExecuteScalar().ToString();
            }
            con.Close();

            return hash;
        }

        /// <summary>
        /// Parses two hex digits per byte: "0aFF" gives {0x0A, 0xFF}. Integer division ignores an
        /// odd trailing character, and a non-hex pair throws FormatException.
        /// </summary>
        public static byte[] HexStringToByteArray(string hex)
        {
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }

            return bytes;
        }

        /// <summary>
        /// Returns Base64 ciphertext and Base64 IV; Decrypt needs both plus the same phash to
        /// recover the message.
        /// </summary>
        public static (string ciphertext, string iv) Encrypt(string message, string phash)
        {
            // Derives string key from passphrase
            byte[] key = DeriveKey(phash);

            // Generate a random IV for encryption
            byte[] iv = GenerateIV();
            using (Aes aesAlg = Aes.Create())
            {
                // The SHA-256 digest is 32 bytes, so this is AES-256. PKCS7 pads to 16-byte
                // blocks: a 10-byte UTF-8 message gives 16 cipher bytes (24 Base64 characters),
                // and a 16-byte one gives 32.
                aesAlg.Key = key;
                aesAlg.IV = iv;
                aesAlg.Mode = CipherMode.CBC;
                aesAlg.Padding = PaddingMode.PKCS7;

                ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);
                byte[] encrypted = null;

                using (MemoryStream memoryStream = new MemoryStream())
                {
                    using (CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                    {
                        using (StreamWriter streamWriter = new StreamWriter(cryptoStream))
                        {
                            streamWriter.Write(message);
                        }
                        // ToArray runs after the StreamWriter is disposed, which closes the
                        // CryptoStream and writes the final padded block; reading earlier would
                        // miss it. MemoryStream.ToArray still works after the stream is closed.
                        encrypted = memoryStream.ToArray();
                    }
                }

                string ciphertext = Convert.ToBase64String(encrypted);
                string ivBase64 = Convert.ToBase64String(iv);

                return (ciphertext, ivBase64);
            }
        }

        public static (string plaintext, bool valid) Decrypt(string ciphertext, string ivBase64, string phash)
        {
            // Derives key from passphrase
            byte[] key = DeriveKey(phash);
            // The IV is decoded and assigned before the try, so a malformed or wrong-length IV
            // throws to the caller instead of returning false.
            byte[] iv = Convert.FromBase64String(ivBase64);

            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.Key = key;
                aesAlg.IV = iv;
                aesAlg.Mode = CipherMode.CBC;
                aesAlg.Padding = PaddingMode.PKCS7;

                ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);

                // A wrong key usually shows up as a padding CryptographicException while reading,
                // which the catch turns into (null, false).
                try
                {
                    byte[] encryptedBytes = Convert.FromBase64String(ciphertext);
                    string plaintext = null;

                    using (MemoryStream memoryStream = new MemoryStream(encryptedBytes))
                    {
                        using (CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                        {
                            using (StreamReader streamReader = new StreamReader(cryptoStream))
                            {
                                // ReadToEnd decodes as UTF-8 by default, matching the StreamWriter
                                // default in Encrypt.
                                plaintext = streamReader.ReadToEnd();
                            }
                        }
                    }

                    return (plaintext, true);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Decryption error: " + ex.Message);
                    return (null, false);
                }
            }
        }

        //decrypt a previous password; an empty one stays empty
        private static string DecryptHistory(string ciphertext, string ivBase64, string phash)
        {
            // Empty cells, including NULLs read through ToString, skip Decrypt, which needs a
            // 16-byte IV; a failed decryption yields null.
            return ciphertext == "" ? "" : Decrypt(ciphertext, ivBase64, phash).plaintext;
        }

        private static byte[] GenerateIV()
        {
            // 16 bytes matches the AES block size, which the IV length must equal.
            byte[] iv = new byte[16]; // 16 bytes IV
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                // The bytes come from a cryptographic random generator, so each IV is
                // unpredictable.
                rng.GetBytes(iv);
            }
            return iv;
        }

        private static byte[] DeriveKey(string passphrase)
        {
            using (SHA256 sha256 = SHA256.Create())
            {
                // The same passphrase always yields the same 32-byte key, so only the IV needs
                // storing beside each ciphertext.
                return sha256.ComputeHash(Encoding.UTF8.GetBytes(passphrase));
            }
        }

        //escape a name for use inside square brackets
        private static string QuoteIdentifier(string name)
        {
            // Doubling ] keeps the name inside its brackets: "a]b" becomes "a]]b", written as
            // [a]]b]. Null stays null.
            return name?.Replace("]", "]]");
        }
    }

}
