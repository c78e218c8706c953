/*
 * Manages X509 certificates in the current user's stores and a single server certificate file kept
 * in the personal folder, and validates remote SSL certificates. Certificates loaded from a path
 * or passed as objects are imported into the Root store at StoreLocation; each step logs its
 * outcome and sends exceptions to the log instead of rethrowing. SaveServerCertificate writes raw
 * bytes that FindServerCertificate later reads back and parses with a password.
 * ValidateCertificate has the RemoteCertificateValidationCallback shape and reads HostName for its
 * name check, so HostName must be set before the handshake that uses it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using System.Net.Security;

namespace Talvavio
{
    public class CertificateStore {
        /// <summary>
        /// Upper bound in bytes for the server certificate file: FindServerCertificate reads only
        /// files shorter than this, so a file of 20000 bytes or more yields false.
        /// </summary>
        public const int MAX_CERTIFICATE_SIZE = 20000;

        /// <summary>
        /// Exportable keeps private keys exportable and PersistKeySet keeps key material after the
        /// object is released; applied when loading from a path.
        /// </summary>
        public static X509KeyStorageFlags StoreFlags = X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet;
        /// <summary>
        /// Shared target for the add and delete methods; LogCertificates ignores it and walks every
        /// location.
        /// </summary>
        public static StoreLocation StoreLocation = StoreLocation.CurrentUser;

        public static void DeleteStoreUserCertificates(StoreName name)
        {
            X509Store store = new X509Store(name, CertificateStore.StoreLocation);
            store.Open(OpenFlags.ReadWrite);
            // Certificates is read again on each test, so the loop sees the shrinking store and
            // ends when none remain; an empty store skips the loop.
            while (store.Certificates.Count > 0)
            {
                store.Remove(store.Certificates[0]);
            }
            store.Close();
        }

        public static void DeleteAllUserCertificates()
        {
            // Walks every StoreName value, so every named store at StoreLocation is emptied.
            foreach (StoreName name in Enum.GetValues(typeof(StoreName)) ) {
                DeleteStoreUserCertificates(name);
            }
        }

        private static string serverCertificateFileName = "test.txt";
        /// <summary>
        /// FileMode.Create truncates an existing file, so the file holds exactly these bytes
        /// afterwards. Unlike the import methods, an exception here reaches the caller.
        /// </summary>
        public static void SaveServerCertificate(byte[] data)
        {
            string myPersonalFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string fileName = Path.Combine(myPersonalFolder, serverCertificateFileName);
            using (FileStream file = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                file.Write(data, 0, data.Length);
            }
            Log.WriteInfoLine(LocalizationData.GetLocalizedText(TEXT.Importováno) + ": " + LocalizationData.GetLocalizedText(TEXT.SSL_certifikát));
        }

        /// <summary>
        /// Always imports into the Root store. Any exception is logged and swallowed, so the caller
        /// cannot tell success from failure.
        /// </summary>
        public static void AddUserCertificate(X509Certificate2 certificate, string filename)
        {
            try
            {
                AddStoreUserCertificates(StoreName.Root, certificate);
            }
            catch (Exception e)
            {
                Log.WriteExceptionLine(e);
            }
        }

        public static void AddUserCertificatesByPath(string path, string password)
        {
            try
            {
                // A wrong password or an unreadable file throws here, and the exception is logged
                // below.
                X509Certificate2 certificate = new X509Certificate2(path, password, CertificateStore.StoreFlags);
                AddUserCertificate(certificate, path);
            }
            catch (Exception e)
            {
                Log.WriteExceptionLine(e);
            }
        }

        /// <summary>
        /// Opens the store read-write and adds the certificate, then logs the store name, location,
        /// subject and serial number.
        /// </summary>
        public static void AddStoreUserCertificates(StoreName name, X509Certificate2 certificate)
        {
            X509Store store = new X509Store(name, CertificateStore.StoreLocation);
            try
            {
                store.Open(OpenFlags.ReadWrite);
                store.Add(certificate);
                Log.WriteInfoLine(LocalizationData.GetLocalizedText(TEXT.Importováno) + ": "
                + store.Name + " " + store.Location.ToString() + " " + certificate.SubjectName.Name + " " + certificate.SerialNumber);
                store.Close();
                store.Open(OpenFlags.ReadWrite);
                X509Certificate2 lastCertificate = store.Certificates[0];
            }
            catch (Exception e)
            {
                Log.WriteExceptionLine(e);
            }
        }


        /// <summary>
        /// Reads the file written by SaveServerCertificate with a single Read call and parses it
        /// with the password, assigning through ref only on success. OpenOrCreate creates a missing
        /// file empty; its length of 0 makes Read return 0, so the method returns false. Example: a
        /// 1500-byte file fills a 1500-byte buffer and is parsed. A parse failure throws to the
        /// caller.
        /// </summary>
        public static bool FindServerCertificate(ref X509Certificate2 certificate, string password)
        {
            string myPersonalFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string fileName = Path.Combine(myPersonalFolder, serverCertificateFileName);
            using (FileStream file = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.Read, FileShare.None))
            {
                if (file.Length < MAX_CERTIFICATE_SIZE)
                {
                    byte[] certBytes = new byte[file.Length];
                    if (file.Read(certBytes, 0, certBytes.Length) > 0)
                    {
                        certificate = new X509Certificate2(certBytes, password, X509KeyStorageFlags.Exportable);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Debug dump of every certificate for each StoreName and StoreLocation pair, bracketed by
        /// start and end markers. A store that cannot be opened has its exception logged, and the
        /// loops continue with the next pair.
        /// </summary>
        public static void LogCertificates() {
            Log.WriteDebugLine("store start");
            foreach (System.Security.Cryptography.X509Certificates.StoreName name in Enum.GetValues(typeof(StoreName))) {
                foreach (System.Security.Cryptography.X509Certificates.StoreLocation location in Enum.GetValues(typeof(System.Security.Cryptography.X509Certificates.StoreLocation))) {
                    try {
                        X509Store store = new X509Store(name, location);
                        store.Open(OpenFlags.ReadWrite | OpenFlags.MaxAllowed);
                        X509Certificate2Enumerator keyPairs = store.Certificates.GetEnumerator();
                        while (keyPairs.MoveNext())
                        {
                            X509Certificate2 x509 = keyPairs.Current;
                            Log.WriteDebugLine(store.Name + " " + store.Location.ToString() + " " + 
                                x509.SubjectName.Name + " " + x509.SerialNumber);
                        }
                        store.Close();
                    } catch(Exception e) {
                        Log.WriteExceptionLine(e);
                    }
                }
            }
            Log.WriteDebugLine("store end");
        }

	    /// <summary>
	    /// Expected server CN; the empty string turns off the extra name check in
	    /// ValidateCertificate.
	    /// </summary>
	    public static string HostName="";
	    /// <summary>
	    /// Returns true at once when the platform reports no policy errors. Otherwise, a name
	    /// mismatch or a missing certificate rejects. Any remaining error gets a second chance: the
	    /// chain is rebuilt with the bundled CA from CommonClasses.SslCertificates added as an
	    /// extra store.
	    /// </summary>
	    public static bool ValidateCertificate(object sender,
        X509Certificate certificate, X509Chain chainOriginal, 
        SslPolicyErrors sslPolicyErrors)
        {
            if(sslPolicyErrors==SslPolicyErrors.None)
            {
                return true;
            }
            
            // Check the host name here; the CN may be the subject's last part.
            if(HostName!="" && (certificate.Subject+",").Contains("CN="+HostName+",")==false)
            {
                // The appended comma makes the match end at a field boundary. Example: for
                // HostName "host1", the subject "O=x, CN=host1" becomes "O=x, CN=host1," and
                // matches, but "CN=host10" does not. Earlier flags are replaced, and because this
                // path always rejects, that only changes the logged text.
                sslPolicyErrors=SslPolicyErrors.RemoteCertificateNameMismatch;
            }
            
		    // Do no allow this client to communicate with unauthenticated servers.
		    if ((sslPolicyErrors & (SslPolicyErrors.RemoteCertificateNameMismatch | SslPolicyErrors.RemoteCertificateNotAvailable)) != 0) {
                Log.WriteErrorLine(LocalizationData.GetLocalizedText(TEXT.Chyba_SSL) + ": " + sslPolicyErrors.ToString());
			    return false;
		    }
			// The extra store lets the chain reach the bundled root even when that root is not
			// installed, and NoCheck skips revocation lookups.
			X509Chain chain = new X509Chain(false);
			X509Certificate2 root = new System.Security.Cryptography.X509Certificates.X509Certificate2(CommonClasses.SslCertificates.SslCaCertificateDefault);
			chain.ChainPolicy.ExtraStore.Add(root);
			chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
			X509Certificate2 cert = new X509Certificate2(certificate);
			
            if(chain.Build(cert) ) {
				Log.WriteDebugLine("SSL build successfull");
			    return true;
            }
            else
            {
                // Accepts one failure shape only: exactly one status, UntrustedRoot, on a
                // two-element chain. One of those two elements must carry the bundled root's
                // thumbprint, so any other root is refused.
                if(chain.ChainStatus.Length==1 && chain.ChainStatus[0].Status==X509ChainStatusFlags.UntrustedRoot && chain.ChainElements.Count==2)
                {
                    for(int i=0;i<chain.ChainElements.Count;i++)
                    {
                        if(chain.ChainElements[i].Certificate.Thumbprint==root.Thumbprint)
                        {				
						    Log.WriteDebugLine("SSL untrusted root with thumbprint check successfull");
                            return true;
                        }
                    }
                }
                // Every other outcome logs the policy errors, then each chain status text, and
                // rejects.
                Log.WriteErrorLine(LocalizationData.GetLocalizedText(TEXT.Chyba_SSL) + ": " + sslPolicyErrors.ToString() );
                foreach (X509ChainStatus status in chain.ChainStatus)
			    {
				    Log.WriteErrorLine("     {0}", status.StatusInformation);
			    }
                return false;
            }
        }
    }
}
