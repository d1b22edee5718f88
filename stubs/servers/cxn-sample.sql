-- Seed of the sample stand-in Connection server "cxn-sample": its login account and subscribers.
INSERT INTO vw_subscriber VALUES ('5a3c0c3e-0001-4a6e-9b1e-000000000001', 'admin', 'Administrator', '9000', 'Admin123');
INSERT INTO vw_subscriber VALUES ('5a3c0c3e-0002-4a6e-9b1e-000000000002', 'jsmith', 'John Smith', '1001', NULL);
INSERT INTO vw_subscriber VALUES ('5a3c0c3e-0003-4a6e-9b1e-000000000003', 'mjones', 'Mary Jones', '1002', NULL);
INSERT INTO vw_subscriber VALUES ('5a3c0c3e-0004-4a6e-9b1e-000000000004', 'bbrown', 'Bob Brown', '1003', NULL);
INSERT INTO vw_subscriber VALUES ('5a3c0c3e-0005-4a6e-9b1e-000000000005', 'lgarcia', 'Lucia Garcia', '1004', NULL);
