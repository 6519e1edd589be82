CREATE TABLE GroupSMSList (ID INTEGER PRIMARY KEY, recGroupID INTEGER, egSMSText TEXT);
CREATE TABLE GroupSMSStates (recordID INTEGER, usPhoneNumber TEXT, smsDeliveryMethod INTEGER, smsMsgRef INTEGER, smsDeliveryStatus TEXT, smsDeliveryTimestamp DATETIME, smsState INTEGER, smsTimestamp DATETIME);
CREATE TABLE SimpleSMSList (ID INTEGER PRIMARY KEY, userID INTEGER, usSenderPhone TEXT, usRecipientEmail TEXT, usSMSText TEXT);
CREATE TABLE SimpleSMSStates (recordID INTEGER, usComputerName TEXT, smsDeliveryMethod INTEGER, smsMsgRef INTEGER, smsDeliveryStatus TEXT, smsDeliveryTimestamp DATETIME, smsState INTEGER, smsTimestamp DATETIME);
CREATE TABLE UserAccountsTbl (ID INTEGER PRIMARY KEY, usEmail TEXT);
CREATE TABLE ReceivedSMSList (ID INTEGER PRIMARY KEY, recSenderPhoneNumber TEXT, recSendTimeStamp DATETIME, smsDeliveryMethod INTEGER, recSMSText TEXT);
